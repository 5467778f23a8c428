using UnityEngine;

/// <summary>
/// Holds the state of a run and its score; ends the run and keeps the best scores.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	public enum GameState { MENU, INGAME, GAMEOVER }

	public GameState CurrentGameState = GameState.MENU;
	public int CurrentScore;
	public Level CurrentLevel;
	public GameObject HUD;

	void Awake()
	{
		Instance = this;
	}

	public void StartGameplay()
	{
		CurrentGameState = GameState.INGAME;
		CurrentScore = 0;
	}

	public void ShowHUD(bool show)
	{
		HUD.SetActive(show);
	}

	public void AddScore(int points)
	{
		CurrentScore += points;
	}

	/// <summary>
	/// Ends the run: a tap no longer starts anything, and the best score and the level's score are kept.
	/// </summary>
	public void GameOver()
	{
		CurrentGameState = GameState.GAMEOVER;
		Debug.Log("[GameManager] Game over, score : "+CurrentScore);
		if(CurrentScore > PlayerPrefs.GetInt("Highscore", 0)){
			PlayerPrefs.SetInt("Highscore", CurrentScore);
		}
		if(CurrentLevel != null){
			UserProgression.SaveScoreForLevel(CurrentLevel.PackId, CurrentLevel.id, CurrentScore);
		}
		PlayerPrefs.Save();
	}
}
