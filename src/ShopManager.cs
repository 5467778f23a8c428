/*
 * Coordinates coin and store purchases through a static Instance that is set in Awake. Start loads
 * the Android billing store and attaches the billing-setup and purchase callbacks. A store
 * purchase flows from InAppPurchase.BuyThisItem to BuyIAPItem, then to the Android purchase call,
 * then to OnProductPurchased and OnProcessingConsumeProduct, which consumes the product and grants
 * it through InAppPurchase.UnlockIAP. The iOS handlers take StoreKit results, clear
 * WaitingForStoreResponse and refresh price displays. Coin purchases are handled synchronously in
 * BuyItem using the wallet and PlayerPrefs counters.
 */
using UnityEngine;

/// <summary>
/// Manage Shop Logic, should be placed in the MainMenu scene in a gameObject called "ShopController"
/// </summary>
public class ShopManager : MonoBehaviour {
	/// <summary>
	/// The static callbacks below reach buySound and WaitingForStoreResponse through this field, so
	/// Awake must have run first.
	/// </summary>
	public static ShopManager Instance;

	/// <summary>
	/// InAppPurchase.BuyThisItem ignores clicks while this is true, and OnStoreTransactionComplete
	/// resets it after every outcome.
	/// </summary>
	public bool WaitingForStoreResponse = false;

	public AudioSource buySound;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		AndroidInAppPurchaseManager.instance.loadStore();
		// Plain assignment replaces any handlers already set on these actions.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished = OnBillingConnected;
		AndroidInAppPurchaseManager.ActionProductPurchased = OnProductPurchased;
	}
	
	/// <summary>
	/// Handles a StoreKit transaction result. Only Purchased grants the item and plays the sound,
	/// while the other states are only reported to analytics. A Failed state sends its error code
	/// as the event value.
	/// </summary>
	private static void OnStoreTransactionComplete(IOSStoreKitResponse result){
		switch(result.state){
		case InAppPurchaseState.Purchased:
			Instance.buySound.Play();
			InAppPurchase.UnlockIAP(result.productIdentifier);
			GoogleAnalytics.Client.SendEventHit("IAP", "Bought", result.productIdentifier, UserWallet.CurrentBalance);
			break;
		case InAppPurchaseState.Restored:
			GoogleAnalytics.Client.SendEventHit("IAP", "Restored", result.productIdentifier, UserWallet.CurrentBalance);
			break;
		case InAppPurchaseState.Deferred:
			GoogleAnalytics.Client.SendEventHit("IAP", "Deferred", result.productIdentifier, UserWallet.CurrentBalance);
			break;	
		case InAppPurchaseState.Failed:
			Debug.Log("Transaction failed with error, code: " + result.error.code);
			Debug.Log("Transaction failed with error, description: " + result.error.description);
			GoogleAnalytics.Client.SendEventHit("IAP", "Failed", result.productIdentifier, result.error.code);
			break;
		}
		// Reached after every state, including states that no case handles, so the shop never
		// stays blocked after a response.
		Instance.WaitingForStoreResponse = false;
	}
	
	private static void OnBillingConnected(BillingResult result) {
		
		// Unsubscribing here makes the handler run once per subscription, whatever the result.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.isSuccess) {
			// Product details are requested only after billing connects successfully.
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			
			
			AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
			
			
		} else {
			Debug.Log ("Connection Responce: " + result.response.ToString() + " " + result.message);
		}
	}
	
	private static void OnProductPurchased(BillingResult result) {
		
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		}
		else {
			// The code treats a response of -1005 as a cancellation by the user and reports it
			// separately from other failures.
			if(result.response == -1005){
				Debug.LogWarning("User canceled the IAP");
				GoogleAnalytics.Client.SendEventHit("IAP", "Canceled", result.purchase.SKU, result.response);
			} else {
				Debug.LogWarning("IAP Failed with error : "+result.response.ToString());
				GoogleAnalytics.Client.SendEventHit("IAP", "Failed", result.purchase.SKU, result.response);
			}
		}
		Debug.Log ("Purchased Response: " + result.response.ToString() + " " + result.message);
	}
	
	
	
	/// <summary>
	/// Only the PURCHASED state grants anything. The product is consumed so it can be bought again,
	/// and the reward is applied through UnlockIAP with the SKU.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch(purchase.state) {
		case GooglePurchaseState.PURCHASED:
			
			AndroidInAppPurchaseManager.instance.consume(purchase.SKU);
			InAppPurchase.UnlockIAP(purchase.SKU);
			Instance.buySound.Play();
			// The reported value is the wallet balance after the unlock, not the price.
			GoogleAnalytics.Client.SendEventHit("IAP", "Bought", purchase.SKU, UserWallet.CurrentBalance);
			break;
		case GooglePurchaseState.CANCELED:
			GoogleAnalytics.Client.SendEventHit("IAP", "Canceled", purchase.SKU, 0);
			break;
		case GooglePurchaseState.REFUNDED:
			GoogleAnalytics.Client.SendEventHit("IAP", "Refunded", purchase.SKU, 0);
			break;
		}
	} 
	
	
	/// <summary>
	/// Runs once, because it detaches itself, and on success refreshes the displayed store prices.
	/// </summary>
	private static void OnStoreKitInitComplete(ISN_Result result) {
		IOSInAppPurchaseManager.instance.OnStoreKitInitComplete -= OnStoreKitInitComplete;
		
		if(result.IsSucceeded) {
			Debug.Log ("Inited successfully, Avaliable products count: " + IOSInAppPurchaseManager.instance.products.Count);	
			InAppPurchase.UpdateAllIAPPriceDisplay();
		} else {
			Debug.Log("StoreKit Init Failed.  Error code: " + result.error.code + "\n" + "Error description:" + result.error.description);
		}
	}
	
	/// <summary>
	/// Coin purchase. It rejects the item when the price is above the balance, and it rejects a
	/// non-consumable whose PlayerPrefs counter is already nonzero. Otherwise it deducts the price,
	/// increments the counter and saves. For example, price 50 with balance 40 is refused, and a
	/// consumable bought twice goes from 2 to 3.
	/// </summary>
	public void BuyItem(ShopItem item)
	{
		int itemBalance = UserWallet.CurrentBalance;
		if(item.ItemPrice > itemBalance)
		{
			Debug.LogWarning("[ShopManager] User doesn't have enough money to buy this.");
		}
		else
		{
			// GetInt returns 0 for a missing key, so a never-bought item passes the ownership
			// check.
			int itemBought = PlayerPrefs.GetInt(item.ItemId);
			if( itemBought != 0 && !item.Consumable){
				Debug.LogWarning("[ShopManager] Item can't be purchased more than once.");
			} else {	
				UserWallet.RemoveMoneyFromBalance(item.ItemPrice);
				PlayerPrefs.SetInt(item.ItemId, itemBought+1);
				PlayerPrefs.Save();
				
				GoogleAnalytics.Client.SendEventHit("Shop", "Buy", item.ItemId, item.ItemPrice);
				
				// Achievements are refreshed only when an AchievementManager exists in the scene.
				if(AchievementManager.Instance != null){
					AchievementManager.Instance.UpdateAllAchievements();
				}
			}
		}
	}
	
	public void BuyIAPItem(InAppPurchase item)
	{
		// The SKU is trimmed and lower-cased, the same normalization UnlockIAP applies when
		// matching the returned id.
		string ItemSearchedId = item.ItemId.Trim().ToLower();
		
		AndroidInAppPurchaseManager.instance.purchase(ItemSearchedId);
	}
	
	/// <summary>
	/// The percentage is owned items over all active ShopItems, IAP items and consumables included.
	/// For example, 3 owned out of 8 gives 37.5. An empty scene returns 0 instead of dividing by
	/// zero.
	/// </summary>
	public float GetPurchasesCompletionPercentage(){
		ShopItem[] items = FindObjectsOfType<ShopItem>();
		int totalPurchasableItemsCount = items.Length;
		
		
		if(totalPurchasableItemsCount == 0){
			Debug.LogError("[ShopManager] GetPurchasesCompletionPercentage : No ShopItem found in scene, returning percentage of zero");
			return 0;
		}
		int ownedItemsCounter = 0;
		foreach (ShopItem item in items) {
			if(UserWallet.IsPurchased(item.ItemId)){
				ownedItemsCounter++;
			}
		}
		return (((float)ownedItemsCounter/totalPurchasableItemsCount)*100f);
	}
}
