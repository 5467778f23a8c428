/*
 * Builds the whole scene in code, before Host.Load, so AddComponent wakes nothing yet and every
 * field set here is in place when the first Awake runs. Make creates each object, and At places
 * it. The components and field values set here are what the game scripts read. Shop categories,
 * level entries and the game manager are linked to the objects they act on by direct references.
 * The Text and Selector helpers build a named text and a shop item's child objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as the editor's scene file would, with the fields it sets.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Sets the tag and parent after construction; a null parent leaves the object at the scene
	/// root.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Sets the world position and returns the same object, so a call can wrap Make.
	/// </summary>
	static GameObject At(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static void Build()
	{
		// The MainCamera tag is what Camera.main looks for.
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();

		GameObject launcher = At(Make("Launcher"), 0, -3);
		launcher.AddComponent<Launcher>();
		Make("LeftArm", launcher).AddComponent<Animation>();
		// The disc starts at the same point as the launcher and DEPARTURE, (0, -3).
		GameObject disc = At(Make("Disc"), 0, -3);
		disc.AddComponent<Disc>();
		disc.AddComponent<Rigidbody2D>();
		disc.AddComponent<Animation>();
		GameObject discSprite = Make("Disc Sprite", disc);
		SpriteRenderer discRenderer = discSprite.AddComponent<SpriteRenderer>();
		SC_Receiver_Color discColor = discSprite.AddComponent<SC_Receiver_Color>();
		// Registers the sprite's renderer with the color receiver, which the DiscColor category
		// below is given.
		discColor.AffectedByColor.Add(discRenderer);
		GameObject cap = Make("Cap Model", discSprite);
		GameObject crown = Make("Crown Model", discSprite);
		// Both hat models start inactive; they are the hat category's receivers set below.
		cap.SetActive(false);
		crown.SetActive(false);
		Make("BACKGROUNDS").AddComponent<Animation>();
		Make("Panel Tuto").AddComponent<Animation>();
		At(Make("DEPARTURE"), 0, -3);
		At(Make("viseur"), 0, 5);
		foreach (string source in new[] { "Wind", "LaunchSound", "RotationSound" })
		{
			Make(source).AddComponent<AudioSource>();
		}
		Make("Gameplay").AddComponent<Gameplay>();

		// Only the top boundary carries the Boundarie tag; the bottom one and LIMIT stay Untagged.
		Make("Top Boundarie", null, "Boundarie").AddComponent<Collider2D>();
		Make("Bottom Boundarie").AddComponent<Collider2D>();
		Make("LIMIT").AddComponent<Collider2D>();
		GameObject background = Make("Custom Background");
		background.AddComponent<MeshRenderer>();
		background.AddComponent<CustomBackground>();
		GameObject circle = Make("Custom Circle");
		circle.AddComponent<MeshRenderer>();
		circle.AddComponent<CustomCircle>();
		Make("Stars Decor").AddComponent<RotationScript>().rotationSpeed = new Vector3(0, 0, 15);

		GameObject levels = Make("Levels");
		List<Level> packLevels = new List<Level>();
		for (int i = 0; i < 3; i++)
		{
			Level level = Make("Level " + i, levels).AddComponent<Level>();
			level.id = i;
			// Thresholds grow with the index: Level 1 gets 400, 1000 and 1800, so a score of 1000
			// there earns two stars from GetStarsForScore. PackId stays 0 for every level.
			level.StarScores = new float[] { 200 * (i + 1), 500 * (i + 1), 900 * (i + 1) };
			packLevels.Add(level);
		}

		GameObject hud = Make("HUD");
		Text("Score", hud).gameObject.AddComponent<ScoreWidget>();
		Text("Best", hud).gameObject.AddComponent<HighScoreWidget>();
		Text("Coins", hud).gameObject.AddComponent<UserBalanceWidget>();
		Text("Level Best", hud).gameObject.AddComponent<ScoreLevelWidget>();

		GameObject manager = Make("GameManager");
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.HUD = hud;
		// GameOver saves its score under this level, pack 0 and id 0.
		gameManager.CurrentLevel = packLevels[0];
		manager.AddComponent<GameConstants>().GameName = "Disc Launcher";

		GameObject sound = Make("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();
		UIController ui = Make("UIController").AddComponent<UIController>();
		ui.ButtonSound = new AudioClip { name = "button" };
		ui.BackSound = new AudioClip { name = "back" };
		ui.MainPanel = Make("Main Panel");
		ui.PackSelectPanel = Make("Pack Select");
		ui.LevelSelectPanel = Make("Level Selector");
		LevelSelector selector = ui.LevelSelectPanel.AddComponent<LevelSelector>();
		// There are four entries for three levels, and FillSelectorWithPack hides every entry
		// whose index reaches the level count. Each entry needs a Button, since that method sets
		// its interactable flag.
		for (int i = 0; i < 4; i++)
		{
			GameObject entry = Make("Level Entry " + i, ui.LevelSelectPanel);
			entry.AddComponent<Button>();
			for (int star = 1; star <= 3; star++)
			{
				Make("star " + star, entry).AddComponent<SpriteRenderer>();
			}
			StarsWidget stars = entry.AddComponent<StarsWidget>();
			stars.InactiveStarColor = Color.grey;
			stars.ActiveStarColor = new Color(1, 0.8f, 0);
			selector.LevelEntries.Add(stars);
		}

		GameObject shop = Make("ShopController");
		// The buy sound is an AudioSource on the shop object itself.
		shop.AddComponent<ShopManager>().buySound = shop.AddComponent<AudioSource>();
		Make("SocialFeaturesController").AddComponent<SocialFeaturesManager>();
		Make("AchievementManager").AddComponent<AchievementManager>();
		Make("DEBUGInterface").AddComponent<DEBUGInterface>();

		SC_Category_Color colors = Make("DiscColor", shop).AddComponent<SC_Category_Color>();
		colors.Receivers.Add(discColor);
		Selector<SC_Selector_Color>("Red", colors, 100).ItemColor = new Color(1, 0, 0);
		Selector<SC_Selector_Color>("Blue", colors, 150).ItemColor = new Color(0, 0, 1);
		SC_Category_GameObject hats = Make("DiscHat", shop).AddComponent<SC_Category_GameObject>();
		hats.AllSwitchableReceivers.AddRange(new[] { cap, crown });
		Selector<SC_Selector_GameObject>("Cap", hats, 200).ConcernedGameObject = cap;
		Selector<SC_Selector_GameObject>("Crown", hats, 300).ConcernedGameObject = crown;

		IAP_MoneyPack pack = Make("CoinPack", shop).AddComponent<IAP_MoneyPack>();
		pack.ItemId = "coins_500";
		pack.VirtualCurrencyAmount = 500;
		GameObject freeCoins = Make("FreeCoins", shop);
		freeCoins.AddComponent<Button>();
		freeCoins.AddComponent<IAP_VidCoin>().ItemId = "free_coins";
	}

	static Text Text(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static T Selector<T>(string name, SC_Category category, int price) where T : SC_Selector, new()
	{
		GameObject go = Make(name, category.gameObject);
		Make("Image", go).AddComponent<Image>();
		Text("Price Text", Make("PriceTag", go));
		// Text returns the component, so the price text's object is found again by its path under
		// the item.
		Make("Coin Image", go.transform.Find("PriceTag/Price Text").gameObject).AddComponent<Image>();
		// T must allow new() because AddComponent requires it.
		T selector = go.AddComponent<T>();
		selector.ItemPrice = price;
		return selector;
	}
}
