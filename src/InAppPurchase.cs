/*
 * Base class for items bought with real money through the platform store, rather than with wallet
 * coins. BuyThisItem passes the item to ShopManager, and ShopManager later calls UnlockIAP with
 * the store's product id to grant it. UpdateAllIAPPriceDisplay asks every InAppPurchase in the
 * scene to refresh its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppPurchase : ShopItem {
	// Use this for initialization
	void Start () {
		Debug.LogError("[ShopItem] Can't find Text component on Price/Price Text ");

	}

	public override void BuyThisItem(){
		// The click is sent to analytics before the pending-response check, so ignored clicks are
		// counted too.
		GoogleAnalytics.Client.SendEventHit("IAP", "Clicked", ItemId, ItemPrice);
		// While ShopManager is waiting on an earlier store transaction, new purchase requests are
		// dropped.
		if(ShopManager.Instance.WaitingForStoreResponse){
			return;
		}
		Debug.Log("[InAppPurchase] BuyThisItem : "+ItemId);
		ShopManager.Instance.BuyIAPItem(this);
	}
	
	public static void UnlockIAP(string itemId)
	{
		foreach (InAppPurchase item in FindObjectsOfType<InAppPurchase>()) {
			// Ids are trimmed and lower-cased on both sides, so " Coins_100" matches "coins_100".
			// Every matching active instance is used, so two scene objects sharing one id would
			// each apply their effect.
			string ItemSearchedId = item.ItemId.Trim().ToLower();
			if(ItemSearchedId.Equals(itemId.Trim().ToLower())){
				item.UseThisItem();
			}
		}
	}
	
	protected void UpdatePriceDisplay(){
		if(IOSInAppPurchaseManager.instance.IsStoreLoaded){
			if(IOSInAppPurchaseManager.instance.GetProductById(ItemId) != null){
				string priceString = IOSInAppPurchaseManager.instance.GetProductById(ItemId).localizedPrice;
			}
		}
	}
	
	public static void UpdateAllIAPPriceDisplay()
	{
		// UpdatePriceDisplay is not virtual, so this call runs InAppPurchase's version even on
		// subclasses that declare their own method with the same name.
		foreach(InAppPurchase item in FindObjectsOfType<InAppPurchase>()){
			item.UpdatePriceDisplay();
		}
	}
}
