/*
 * Shows GameManager's current score in this object's Text, refreshing it every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreWidget : MonoBehaviour
{
	
	private Text ScoreText;
	
	void Start()
	{
		ScoreText = GetComponent<Text>();
		if(ScoreText == null){
			Debug.LogError("[ScoreWidget] Can't find Text component on this gameobject");
		}
		// InvokeRepeating finds the method by its name string, so renaming UpdateScoreWidget would
		// silently stop the updates.
		InvokeRepeating("UpdateScoreWidget", 0, .1f);
	}
	
	private void UpdateScoreWidget()
	{
		ScoreText.text = GameManager.Instance.CurrentScore.ToString();
	}
}
