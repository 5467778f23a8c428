/*
 * Plays runs through simulated touches and timed Host.Run steps, then checks game state, launcher
 * spin, disc slowing, trigger effects, HUD text and saved best scores. The order matters: taps
 * spin the launcher, a vertical swipe launches the disc, and Host.Run advances time so the disc
 * flies and slows.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
	[Fact]
	public void ARunScoresWhileTheDiscFliesAndEndsWhenItStops()
	{
		// Twenty taps give spin, and a 150-pixel swipe (300 to 450) launches. Running 300 seconds
		// lets the disc stop and the run end.
		Taps(20);
		Swipe(300, 450);
		Assert.True(Gameplay.Instance.hasDiscLaunched);
		Host.Run(300);

		Assert.Equal(GameManager.GameState.GAMEOVER, GameManager.Instance.CurrentGameState);
		int score = GameManager.Instance.CurrentScore;
		Assert.True(score > 0);
		// On game over the score becomes the highscore and the level-0 best. It is also shown in
		// three HUD texts.
		Assert.Equal(score, PlayerPrefs.GetInt("Highscore"));
		Assert.Equal(score, UserProgression.GetScoreForLevel(0, 0));
		Assert.Equal(score.ToString(), Shown("Score"));
		Assert.Equal(score.ToString(), Shown("Best"));
		Assert.Equal(score.ToString(), Shown("Level Best"));
	}

	[Fact]
	public void OnlyASlideOfMoreThan100PixelsLaunches()
	{
		// 300 to 400 is exactly 100 pixels and does not launch, while 401 does, so the slide must
		// be strictly longer than 100.
		Taps(5);
		Swipe(300, 400);
		Assert.False(Gameplay.Instance.hasDiscLaunched);
		Swipe(300, 401);
		Assert.True(Gameplay.Instance.hasDiscLaunched);
	}

	[Fact]
	public void OnlyTapsOfTheLastSevenSecondsSpinTheLauncher()
	{
		Launcher launcher = Object.FindObjectOfType<Launcher>();
		Taps(10);
		Host.Run(0.2f);
		// Each recent tap adds -15, so ten taps give -150.
		Assert.Equal(-150f, launcher.rotationSpeed);
		float angle = launcher.transform.eulerAngles.z;
		Host.Run(1);
		// At -150 per second the angle falls by 150 in one second, which modulo 360 equals adding
		// 210.
		Assert.Equal((angle + 210f) % 360f, launcher.transform.eulerAngles.z, 0);
		// After seven more seconds the first ten taps have aged out, so one new tap gives -15.
		Host.Run(7);
		Taps(1);
		Host.Run(0.2f);
		Assert.Equal(-15f, launcher.rotationSpeed);
	}

	[Fact]
	public void TheDiscSlowsGentlyAboveFourAndFastBelow()
	{
		Disc disc = Object.FindObjectOfType<Disc>();
		Taps(20);
		Swipe(300, 450);
		disc.discSpeed = 4.5f;
		Host.Run(0.25f);
		// Above 4, speed drops 0.005 in 0.25 s (0.02 per second). Below 4, speed drops from 3 to
		// 2.925 (0.3 per second).
		Assert.Equal(4.495f, disc.discSpeed, 4);
		disc.discSpeed = 3f;
		Host.Run(0.25f);
		Assert.Equal(2.925f, disc.discSpeed, 4);
	}

	[Fact]
	public void TriggersEndTheRunOrSendTheDiscBack()
	{
		GameObject disc = GameObject.Find("Disc");
		Taps(20);
		Swipe(300, 450);
		Host.Run(1);
		Assert.True(disc.transform.position.y > -3);
		// Touching LIMIT puts the disc back at y = -3.
		Host.Trigger(disc, GameObject.Find("LIMIT"));
		Assert.Equal(-3f, disc.transform.position.y);

		// The bottom boundary spares the run at a score of 1200 and ends it at 1199.
		GameManager.Instance.CurrentScore = 1200;
		Host.Trigger(disc, GameObject.Find("Bottom Boundarie"));
		Assert.Equal(GameManager.GameState.INGAME, GameManager.Instance.CurrentGameState);
		GameManager.Instance.CurrentScore = 1199;
		Host.Trigger(disc, GameObject.Find("Bottom Boundarie"));
		Assert.Equal(GameManager.GameState.GAMEOVER, GameManager.Instance.CurrentGameState);
	}

	[Fact]
	public void ABoundarieEndsTheRunAndATapAfterDoesNotRestartIt()
	{
		Taps(20);
		Swipe(300, 450);
		Host.Run(2);
		Host.Trigger(GameObject.Find("Disc"), GameObject.Find("Top Boundarie"));
		int score = GameManager.Instance.CurrentScore;
		// Taps after game over neither restart the run nor change the score.
		Taps(3);
		Host.Run(1);
		Assert.Equal(GameManager.GameState.GAMEOVER, GameManager.Instance.CurrentGameState);
		Assert.Equal(score, GameManager.Instance.CurrentScore);
	}

	[Fact]
	public void TheHudShowsScoreBestCoinsAndTheLevelsBest()
	{
		GameManager.Instance.AddScore(42);
		PlayerPrefs.SetInt("Highscore", 90);
		UserWallet.SetUserBalance(70);
		UserProgression.SaveScoreForLevel(0, 0, 80);
		// Shown runs half a second first, so the HUD has a chance to refresh from the stored
		// values.
		Assert.Equal("42", Shown("Score"));
		Assert.Equal("90", Shown("Best"));
		Assert.Equal("70", Shown("Coins"));
		Assert.Equal("80", Shown("Level Best"));
	}

	[Fact]
	public void ALowerRunKeepsTheBestScores()
	{
		PlayerPrefs.SetInt("Highscore", 5000);
		UserProgression.SaveScoreForLevel(0, 0, 5000);
		// A run of 10 against stored bests of 5000 leaves both bests unchanged.
		GameManager.Instance.AddScore(10);
		GameManager.Instance.GameOver();
		Assert.Equal(5000, PlayerPrefs.GetInt("Highscore"));
		Assert.Equal(5000, UserProgression.GetScoreForLevel(0, 0));
	}

	[Fact]
	public void SpinningDecorTurnsByItsSpeedPerSecond()
	{
		Transform decor = GameObject.Find("Stars Decor").transform;
		Host.Run(2);
		// 30 degrees after 2 seconds is a speed of 15 degrees per second.
		Assert.Equal(30f, decor.eulerAngles.z, 2);
	}
}
