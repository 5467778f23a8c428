// Stand-in for the iOS StoreKit plug-in types that the shop names: there is no App Store here, so
// the store is never loaded and has no products.
using System;
using System.Collections.Generic;

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class ISN_Error
{
	public int code;
	public string description;
}

public class ISN_Result
{
	public bool IsSucceeded;
	public ISN_Error error;
}

public class IOSStoreKitResponse
{
	public InAppPurchaseState state;
	public string productIdentifier;
	public ISN_Error error;
}

public class IOSProductTemplate
{
	public string localizedPrice;
}

public class IOSInAppPurchaseManager
{
	public static IOSInAppPurchaseManager instance = new IOSInAppPurchaseManager();
	public bool IsStoreLoaded;
	public List<IOSProductTemplate> products = new List<IOSProductTemplate>();
	public Action<ISN_Result> OnStoreKitInitComplete;

	public IOSProductTemplate GetProductById(string id)
	{
		return null;
	}
}
