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
		
		// Read only once, so later saves to Highscore never reach this label.
		HighScore = PlayerPrefs.GetInt("Highscore", 0); 

		

	}
	
	public void UpdateScore () {
		m_Text.text = HighScore.ToString();
	    
	}
}
