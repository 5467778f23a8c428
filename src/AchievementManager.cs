using UnityEngine;

/// <summary>
/// Keeps the progress of the achievements the game can measure in PlayerPrefs.
/// </summary>
public class AchievementManager : MonoBehaviour {
	public static AchievementManager Instance;

	public const string ShopCompletionKey = "achievement_shop_completion";

	void Awake()
	{
		Instance = this;
	}

	public void UpdateAllAchievements()
	{
		float shopCompletion = ShopManager.Instance.GetPurchasesCompletionPercentage();
		PlayerPrefs.SetFloat(ShopCompletionKey, shopCompletion);
		PlayerPrefs.Save();
		Debug.Log("[AchievementManager] Shop completion : "+shopCompletion+"%");
	}
}
