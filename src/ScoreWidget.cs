using UnityEngine;
using UnityEngine.UI;

public class ScoreWidget : MonoBehaviour
{
	
	private Text BalanceText;
	
	void Start()
	{
		BalanceText = GetComponent<Text>();
		if(BalanceText == null){
			Debug.LogError("[ScoreWidget] Can't find Text component on this gameobject");
		}
		InvokeRepeating("UpdateScoreWidget", 0, .1f);
	}
	
	private void UpdateScoreWidget()
	{
		BalanceText.text = GameManager.Instance.CurrentScore.ToString();
	}
}
