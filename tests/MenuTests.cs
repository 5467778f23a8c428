/*
 * Checks the menu screens, star scoring, pack and level unlocking, best-score keeping, focus
 * reminders, the sound manager, custom textures and screenshots, each on a scene rebuilt by
 * SceneTest with cleared PlayerPrefs and English as the language. Each test calls components
 * directly or through SendMessage, then looks objects up by their scene names. Those names must
 * match the built scene, or Find returns null and the test fails.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static SpriteRenderer Star(int entry, int star)
	{
		return GameObject.Find("Level Entry " + entry).transform.Find("star " + star).GetComponent<SpriteRenderer>();
	}

	[Fact]
	public void TheMenusOpenThePackAndLevelSelectWithStarsAndLocks()
	{
		AudioSource sound = Find<AudioSource>("SoundManager");
		Assert.NotNull(GameObject.Find("Main Panel"));
		Assert.Null(GameObject.Find("Level Selector"));
		Assert.Equal("back", sound.lastOneShot.name);

		// SendMessage looks the method up by name at run time, so renaming ShowPackSelector breaks
		// this test without a compile error.
		GameObject.Find("UIController").SendMessage("ShowPackSelector");
		Assert.NotNull(GameObject.Find("Pack Select"));
		Assert.Null(GameObject.Find("Main Panel"));

		// A score of 500 on pack 0, level 0 is saved before the selector opens, so entry 0 shows
		// lit stars and the next entry is unlocked.
		UserProgression.SaveScoreForLevel(0, 0, 500);
		GameObject.Find("UIController").SendMessage("ShowLevelSelect", 0, 3);
		Assert.Null(GameObject.Find("Pack Select"));
		Assert.Equal("button", sound.lastOneShot.name);
		// Entries 0 to 2 exist and no "Level Entry 3" is built.
		Assert.Null(GameObject.Find("Level Entry 3"));
		// Scoring entry 0 unlocks entry 1, while entry 2 stays locked.
		Assert.True(Find<Button>("Level Entry 1").interactable);
		Assert.False(Find<Button>("Level Entry 2").interactable);
		StarsWidget entry = Find<StarsWidget>("Level Entry 0");
		// Stars are numbered from 1. Star 2 lit and star 3 unlit means 500 earns exactly two stars
		// on entry 0. The unscored entry 1 has even star 1 unlit.
		Assert.Equal(entry.ActiveStarColor, Star(0, 2).color);
		Assert.Equal(entry.InactiveStarColor, Star(0, 3).color);
		Assert.Equal(entry.InactiveStarColor, Star(1, 1).color);
	}

	[Fact]
	public void StarsCountFromTheLevelsThresholds()
	{
		// Pack 0, level 1 has thresholds of 400, 1000 and 1800, and each one is inclusive: 399
		// gives 0 stars and 400 gives 1.
		Level level = Level.GetLevelById(0, 1);
		Assert.Equal(0, level.GetStarsForScore(399));
		Assert.Equal(1, level.GetStarsForScore(400));
		Assert.Equal(2, level.GetStarsForScore(1000));
		Assert.Equal(3, level.GetStarsForScore(1800));
	}

	[Fact]
	public void PacksAndLevelsUnlockAndEachLevelKeepsItsBestScore()
	{
		// On fresh prefs only pack 0 is open, and level 1 of pack 1 is already unlocked.
		Assert.True(UserProgression.IsPackUnlocked(0));
		Assert.False(UserProgression.IsPackUnlocked(1));
		UserProgression.UnlockPack(1);
		Assert.True(UserProgression.IsPackUnlocked(1));

		Assert.True(UserProgression.IsLevelUnlocked(1, 1));
		Assert.False(UserProgression.IsLevelUnlocked(1, 2));
		UserProgression.UnlockLevel(1, 2);
		Assert.True(UserProgression.IsLevelUnlocked(1, 2));
		// Unlocking level 2 in pack 1 leaves level 2 of pack 0 locked, so unlocks are kept per
		// pack.
		Assert.False(UserProgression.IsLevelUnlocked(0, 2));

		UserProgression.SaveScoreForLevel(1, 2, 300);
		// A lower later score (200 after 300) does not replace the best. An unsaved level reads 0.
		UserProgression.SaveScoreForLevel(1, 2, 200);
		Assert.Equal(300, UserProgression.GetScoreForLevel(1, 2));
		Assert.Equal(0, UserProgression.GetScoreForLevel(0, 2));
	}

	[Fact]
	public void LosingFocusSchedulesThreeRemindersAndRegainingItCancelsThem()
	{
		Host.Focus(false);
		var reminders = AndroidNotificationManager.instance.Scheduled;
		// The three delays are one day (86400 s), seven days (604800 s) and thirty days (2592000
		// s), in that order.
		Assert.Equal(new[] { 86400, 604800, 2592000 }, reminders.ConvertAll(r => r.seconds));
		Assert.All(reminders, r => Assert.Equal(("Disc Launcher", "Time to beat your highscore!"), (r.title, r.message)));
		Host.Focus(true);
		// Regaining focus empties the same list object captured above, so the earlier reference
		// sees it empty.
		Assert.Empty(reminders);

		// The message language is read when the reminders are scheduled, so switching to French
		// before losing focus gives the French text.
		Application.systemLanguage = SystemLanguage.French;
		Host.Focus(false);
		Assert.All(reminders, r => Assert.Equal("C'est l'heure de battre ton meilleur score !", r.message));
		Host.Focus(true);
	}

	[Fact]
	public void TheSoundManagerPlaysLoopsStopsAndRestoresTheVolume()
	{
		AudioSource source = Find<AudioSource>("SoundManager");
		AudioClip clip = new AudioClip { name = "coin" };
		SoundManager.Instance.PlayInLoop(clip);
		Assert.True(source.loop && source.isPlaying && source.clip == clip);
		// StopLooping clears the loop flag and stops playback.
		SoundManager.Instance.StopLooping();
		Assert.False(source.loop || source.isPlaying);

		SoundManager.Instance.PlayAtVolume(clip, 0.3f);
		Assert.Equal((clip, 0.3f), (source.lastOneShot, source.lastOneShotVolume));
		// A one-shot at 0.3 leaves the source's own volume at 1.
		Assert.Equal(1f, source.volume);
		SoundManager.Instance.SetPitch(2f);
		Assert.Equal(2f, source.pitch);
	}

	[Fact]
	public void TheBackgroundAndCircleTakeATextureAndTheBackgroundHides()
	{
		Texture texture = new Texture2D(4, 4, TextureFormat.RGB24, false);
		MeshRenderer background = Find<MeshRenderer>("Custom Background");
		// The renderer is disabled first, so the next assertion shows that applying a texture
		// re-enables it.
		background.enabled = false;
		CustomBackground.Instance.ApplyCustomBackground(texture);
		Assert.True(background.enabled);
		Assert.Same(texture, background.material.mainTexture);
		// The applied texture is scaled by 10 on x.
		Assert.Equal(10f, background.material.mainTextureScale.x);
		CustomBackground.Instance.HideCustomBackground();
		Assert.False(background.enabled);

		CustomCircle.Instance.ApplyCustomCircle(texture);
		Assert.Same(texture, Find<MeshRenderer>("Custom Circle").material.mainTexture);
	}

	[Fact]
	public void AScreenShotIsATextureOfTheScreensSize()
	{
		// An equal allocation count afterwards shows the screenshot releases any render texture it
		// made. The main camera's target must also be reset to null.
		int allocated = RenderTexture.allocated;
		Texture2D shot = TakeScreenShot.ScreenShot();
		Assert.Equal((Screen.width, Screen.height), (shot.width, shot.height));
		// The test expects the texture's pixels to have been applied.
		Assert.True(shot.applied);
		Assert.Equal(allocated, RenderTexture.allocated);
		Assert.Null(Camera.main.targetTexture);
	}
}
