using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and a fresh scene from the example's builder.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Clear();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
		File.Delete(PlayerPrefs.FilePath);
		AndroidInAppPurchaseManager.instance.PaidForTests = false;
		SEC_AdManager.Instance.AdAvailable = false;
		Application.systemLanguage = SystemLanguage.English;
		Scene.Build();
		Host.Load();
	}

	/// <summary>
	/// Quits the game and starts it again.
	/// </summary>
	protected static void Restart()
	{
		Host.Quit();
		Scene.Build();
		Host.Load();
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Shown(string name)
	{
		Host.Run(0.5f);
		return Find<Text>(name).text;
	}

	protected static void Taps(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Touch(true, 300);
			Host.Touch(false, 300);
		}
	}

	protected static void Swipe(float from, float to)
	{
		Host.Touch(true, from);
		Host.Touch(false, to);
	}
}
