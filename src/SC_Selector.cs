/*
 * A shop option inside an SC_Category that is bought with coins, then equipped. Start finds its
 * lock image, price text and coin icon by child path and shows either "OWNED" or the price. Action
 * equips the item if it is owned and otherwise buys it, then refreshes the display. Equipping goes
 * through the parent category, which the category assigns before use.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SC_Selector : ShopItem {

	private Image LockImage;
	private Text PriceText;
	private GameObject CoinIcon;
	
	private SC_Category ParentCategory;
	
	private string m_UniqueId;
	private string id;
	
	/// <summary>
	/// Static, so it is shared by all selectors in all categories, and it is used to spot duplicate
	/// ids across the scene.
	/// </summary>
	private static List<string> RegisteredUniqueIds = new List<string>();

	public string UniqueId { get { return m_UniqueId; } }

	public string SelectorId { get { return id; } }
	
	void Awake()
	{
		id = this.name;
	}
	
	void Start () {
		LockImage = transform.Find("Image").GetComponent<Image>();
		
		PriceText = transform.Find("PriceTag/Price Text").GetComponent<Text>();
		
		CoinIcon = transform.Find("PriceTag/Price Text/Coin Image").gameObject;
					
		UpdateSelectorState();
	}
	
	public void UpdateSelectorState()
	{
		// Consumable items always show their price and lock, even after they are bought.
		if(UserWallet.IsPurchased(ItemId) && !Consumable){
			LockImage.gameObject.SetActive(false);
			PriceText.text = "OWNED";
			CoinIcon.SetActive(false);
		} else {
			LockImage.gameObject.SetActive(true);
			CoinIcon.SetActive(true);
			PriceText.text = ItemPrice.ToString();
		}
	}
	
	public void SetParentCategory(SC_Category c)
	{
		ParentCategory = c;
	}

	public void Action()
	{
		// Unlike ShopItem.EquipOrBuy, this ignores Consumable, so an owned consumable is equipped
		// rather than bought again.
		if(UserWallet.IsPurchased(ItemId)){
			UseThisItem();
		} else {
			BuyThisItem();
		}
		UpdateSelectorState();
	}
	
	public void SetUniqueId(string s)
	{
		// A duplicate is only logged, and the id is still assigned and registered.
		if(RegisteredUniqueIds.Contains(s)){
			Debug.LogError("[SC_Selector] The following id is already taken : "+s+". Check that every selector in the category has a different name, and that every category has a different name.");
		}
		ItemId = s;
		m_UniqueId = s;
		RegisteredUniqueIds.Add(s);
	}
	
	void OnDestroy()
	{
		// List.Remove drops one occurrence, so a duplicate id stays registered until every holder
		// is destroyed.
		RegisteredUniqueIds.Remove(m_UniqueId);
	}
	
	public override void UseThisItem()
	{
		ParentCategory.SetActiveSelector(this);
	}
}
