// Stand-in for the Google Play billing plug-in (AndroidInAppPurchaseManager and its types): there is
// no store here. The setup answers a success on the next frame; a purchase answers unpaid, unless a
// test's own call sets PaidForTests.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GooglePurchaseState { PURCHASED, CANCELED, REFUNDED }

public class GooglePurchaseTemplate
{
	public string SKU;
	public GooglePurchaseState state;
}

public class BillingResult
{
	public const int OK = 0;
	public const int ERROR = 6;
	public const int ITEM_ALREADY_OWNED = 7;

	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;
	public bool isSuccess { get { return response == OK; } }

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager instance = new AndroidInAppPurchaseManager();
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionProductPurchased;

	// Only a test sets this; the game and the example never do.
	public bool PaidForTests;
	List<string> owned = new List<string>();

	public void loadStore()
	{
		Host.Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult(BillingResult.OK, "Setup successful.")));
	}

	public void retrieveProducDetails()
	{
		Debug.Log("[Billing stand-in] No products on this machine.");
	}

	public void purchase(string sku)
	{
		GooglePurchaseTemplate purchase = new GooglePurchaseTemplate { SKU = sku, state = GooglePurchaseState.CANCELED };
		BillingResult result;
		if (!PaidForTests)
		{
			result = new BillingResult(BillingResult.ERROR, "Unpaid: there is no billing on this machine.", purchase);
		}
		else if (owned.Contains(sku))
		{
			result = new BillingResult(BillingResult.ITEM_ALREADY_OWNED, "Item already owned.", purchase);
		}
		else
		{
			owned.Add(sku);
			purchase.state = GooglePurchaseState.PURCHASED;
			result = new BillingResult(BillingResult.OK, "Purchased.", purchase);
		}
		ActionProductPurchased?.Invoke(result);
	}

	public void consume(string sku)
	{
		owned.Remove(sku);
	}
}
