/*
 * Shows the saved high score in this object's Text, rereading PlayerPrefs every half second.
 */
using UnityEngine;



using UnityEngine.UI;

public class HighScoreWidget : MonoBehaviour {
	int HighScore;

	Text m_Text;

	void Awake() {
		m_Text = GetComponent<Text>();
	
    }
	
	void Start () {
				
		InvokeRepeating("UpdateScore", 0, 0.5f);

		

	}
	
	public void UpdateScore () {
		// An unset key shows 0.
		HighScore = PlayerPrefs.GetInt("Highscore", 0); 
		m_Text.text = HighScore.ToString();
	    
	}
}
