/*
 * Shows the UserProgression score for the configured pack and level in this object's Text,
 * refreshed every half second.
 */
using UnityEngine;



using UnityEngine.UI;

public class ScoreLevelWidget : MonoBehaviour {

	private Text m_Text;

	public int LevelId = 0; 
	public int PackId = 0; 

	void Awake() {
		m_Text = GetComponent<Text>();
    }
	
	void Start () {
		InvokeRepeating("UpdateScore", 0, 0.5f);

     	
		
	}
	
	public void UpdateScore () {

	    	m_Text.text = UserProgression.GetScoreForLevel(PackId, LevelId).ToString();
    
	}
}
