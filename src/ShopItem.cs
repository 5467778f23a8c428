/*
 * Base shop entry holding a price, an id and a consumable flag. EquipOrBuy uses an owned
 * non-consumable and buys anything else. Buying goes to ShopManager's coin purchase unless a
 * subclass overrides it, and using must be overridden.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
	public int ItemPrice;
	public string ItemId;
	public bool Consumable;
	
	public void EquipOrBuy()
	{
		// An owned consumable falls through to BuyThisItem, so it can be bought repeatedly.
		if(UserWallet.IsPurchased(ItemId) && !Consumable){
			UseThisItem();
			GoogleAnalytics.Client.SendEventHit("Shop", "Equip", ItemId, ItemPrice);
		} else {
			BuyThisItem();
		}
	}

	public virtual void BuyThisItem(){
		// Virtual for inherited clases
		ShopManager.Instance.BuyItem(this);
	}
	
	public virtual void UseThisItem(){
		Debug.LogWarning("[ShopItem] You must override the UseThisItem() function to use this item.");
	}
}
