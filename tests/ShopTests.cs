/*
 * Checks wallet arithmetic, buying and equipping shop items, persistence across a restart, in-app
 * coin packs and the free-coins button. Items are bought through a selector's EquipOrBuy or the
 * "Action" message, which charges UserWallet, records ownership and equips the item. Restart
 * rebuilds the scene over the same PlayerPrefs file, so purchases and equipment must survive it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	static string Price(string selector)
	{
		// The price label sits at "PriceTag/Price Text" under the selector object.
		return GameObject.Find(selector).transform.Find("PriceTag/Price Text").GetComponent<Text>().text;
	}

	[Fact]
	public void TheDebugButtonsAddFiftyAndResetToFifty()
	{
		GameObject debug = GameObject.Find("DEBUGInterface");
		debug.SendMessage("Add50ToUserBalance");
		debug.SendMessage("Add50ToUserBalance");
		Assert.Equal(100, UserWallet.CurrentBalance);
		debug.SendMessage("ResetBalance");
		// ResetBalance sets the current balance to 50, while the absolute balance keeps the 100
		// ever added.
		Assert.Equal(50, UserWallet.CurrentBalance);
		Assert.Equal(100, UserWallet.AbsoluteBalance);
	}

	[Fact]
	public void TheWalletRefusesNegativesAndItsTotalOnlyGrowsByWhatIsAdded()
	{
		UserWallet.AddMoneyToBalance(80);
		UserWallet.AddMoneyToBalance(-30);
		UserWallet.RemoveMoneyFromBalance(20);
		UserWallet.RemoveMoneyFromBalance(-5);
		// 80 is added, -30 is ignored, 20 is removed and -5 is ignored: 60 current, 80 absolute.
		Assert.Equal(60, UserWallet.CurrentBalance);
		Assert.Equal(80, UserWallet.AbsoluteBalance);
	}

	[Fact]
	public void AShopItemIsBoughtOnceWithCoinsThenEquipped()
	{
		SC_Selector red = Find<SC_Selector>("Red");
		// With an empty wallet the buy fails and nothing is recorded as owned.
		red.EquipOrBuy();
		Assert.False(UserWallet.IsPurchased(red.ItemId));

		UserWallet.SetUserBalance(500);
		red.EquipOrBuy();
		Assert.True(UserWallet.IsPurchased(red.ItemId));
		// Red costs 100, so 500 becomes 400.
		Assert.Equal(400, UserWallet.CurrentBalance);
		// Four selectors and the coin pack are the shop's items; one of five is owned.
		Assert.Equal(20f, PlayerPrefs.GetFloat(AchievementManager.ShopCompletionKey));

		// Once owned, EquipOrBuy only equips, and a direct BuyItem does not charge again; the
		// balance stays 400.
		red.EquipOrBuy();
		ShopManager.Instance.BuyItem(red);
		Assert.Equal(400, UserWallet.CurrentBalance);
		Assert.Equal(new Color(1, 0, 0), Find<SpriteRenderer>("Disc Sprite").material.color);
	}

	[Fact]
	public void AConsumableIsBoughtAgain()
	{
		SC_Selector cap = Find<SC_Selector>("Cap");
		cap.Consumable = true;
		UserWallet.SetUserBalance(500);
		cap.EquipOrBuy();
		cap.EquipOrBuy();
		// A consumable is charged on every buy: two buys take 500 down to 100, which is 200 each.
		Assert.Equal(100, UserWallet.CurrentBalance);
	}

	[Fact]
	public void ACustomizationIsBoughtEquippedAndKeptForTheNextStart()
	{
		UserWallet.SetUserBalance(500);
		Assert.Equal("100", Price("Red"));
		// The first Action buys the item and the label turns to OWNED; the second equips it. Red
		// (100) and Crown together leave 100 of 500.
		GameObject.Find("Red").SendMessage("Action");
		Assert.Equal("OWNED", Price("Red"));
		GameObject.Find("Red").SendMessage("Action");
		GameObject.Find("Crown").SendMessage("Action");
		GameObject.Find("Crown").SendMessage("Action");
		Assert.Equal(new Color(1, 0, 0), Find<SpriteRenderer>("Disc Sprite").material.color);
		Assert.NotNull(GameObject.Find("Crown Model"));
		Assert.Null(GameObject.Find("Cap Model"));

		// After the restart, the color, the crown model, the OWNED label and the balance come back
		// from the saved prefs.
		Restart();
		Assert.Equal(new Color(1, 0, 0), Find<SpriteRenderer>("Disc Sprite").material.color);
		Assert.NotNull(GameObject.Find("Crown Model"));
		Assert.Equal("OWNED", Price("Crown"));
		Assert.Equal(100, UserWallet.CurrentBalance);
	}

	[Fact]
	public void ACoinPackBoughtUnpaidAddsNoCoinsAndAPaidOneAddsItsCoins()
	{
		Host.Frame();
		IAP_MoneyPack pack = Find<IAP_MoneyPack>("CoinPack");
		pack.EquipOrBuy();
		// An unpaid purchase adds no coins and records this analytics hit.
		Assert.Equal(0, UserWallet.CurrentBalance);
		Assert.Contains("IAP/Failed/coins_500/6", GoogleAnalytics.Client.Hits);

		AndroidInAppPurchaseManager.instance.PaidForTests = true;
		pack.EquipOrBuy();
		pack.EquipOrBuy();
		// Each paid purchase adds 500, so two give 1000.
		Assert.Equal(1000, UserWallet.CurrentBalance);
	}

	[Fact]
	public void TheFreeCoinsButtonShowsOnlyWhileAnAdIsAvailable()
	{
		// The button starts inactive, and GameObject.Find does not return inactive objects, so it
		// is reached through Transform.Find.
		GameObject button = GameObject.Find("ShopController").transform.Find("FreeCoins").gameObject;
		Assert.False(button.activeSelf);
		Assert.Equal(Color.grey, button.GetComponent<Button>().colors.normalColor);

		SEC_AdManager.Instance.AdAvailable = true;
		// ToArray copies the callbacks, so iteration is unaffected if one of them changes the
		// list.
		foreach (System.Action update in VidCoin.OnCampaignsUpdate.ToArray()) update();
		Assert.True(button.activeSelf);
		Assert.Equal(Color.white, button.GetComponent<Button>().colors.normalColor);
	}
}
