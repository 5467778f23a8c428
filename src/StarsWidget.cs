/*
 * Colours three star sprites to show how many stars a level's saved score earns. The level is
 * either the fixed PackId and LevelId, which can be set through the two-argument overload, or
 * GameManager's current level when UseCurrentLevel is on. Awake finds the stars as children named
 * "star 1" to "star 3", and UpdateStarObtained resets them all and then lights the first starCount
 * of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsWidget : MonoBehaviour
{
	public int PackId;
	public int LevelId;
	public bool UseCurrentLevel = false;
	
	public Color InactiveStarColor;
	public Color ActiveStarColor;
	
	// Assuming there will be no more than three stars for each level, but there can be less
	private SpriteRenderer  Star1;
	private SpriteRenderer  Star2;
	private SpriteRenderer  Star3;
	
	void Awake()
	{
		// Child names must match exactly, because the lookups are by path string.
		Star1 = transform.Find("star 1").GetComponent<SpriteRenderer>();
		Star2 = transform.Find("star 2").GetComponent<SpriteRenderer>();
		Star3 = transform.Find("star 3").GetComponent<SpriteRenderer>();
		
		if(Star1 == null || Star2 == null || Star3 == null){
			Debug.LogError("[StarsWidget] Stars Widget references are not set.");
		}
	}
	
	public void UpdateStarObtained(int packId, int levelId){
		PackId = packId;
		LevelId = levelId;
		UpdateStarObtained();
	}
		
	public void UpdateStarObtained()
	{
		int starCount = 0;
		float score = 0f;
		// With UseCurrentLevel, LevelId is replaced by the current level's id, while PackId keeps
		// its inspector value. With no current level, the star count is 0.
		if(UseCurrentLevel){
			if(GameManager.Instance.CurrentLevel != null){
				LevelId = GameManager.Instance.CurrentLevel.id;
			} else {
				Debug.LogError("[StarsWidget] Can't find CurrentLevel in GameManager");
			}
			score = UserProgression.GetScoreForLevel(PackId, LevelId);
			starCount = GameManager.Instance.CurrentLevel != null ? GameManager.Instance.CurrentLevel.GetStarsForScore(score) : 0;
		} else {
			score = UserProgression.GetScoreForLevel(PackId, LevelId);
			// The fixed-level path requires Level.GetLevelById to find the level, because its
			// result is used directly.
			starCount = Level.GetLevelById(PackId, LevelId).GetStarsForScore(score);
		}
		Debug.Log("Score : "+score+ " and stars "+starCount+"for id : "+LevelId);
		// All stars are reset first so that a lower count than on a previous call dims the extra
		// stars.
		Star1.color = InactiveStarColor;
		Star2.color = InactiveStarColor;
		Star3.color = InactiveStarColor;
		
		// For example, starCount 2 lights stars 1 and 2 and leaves star 3 inactive. Counts above 3
		// light all three.
		if(starCount >= 3){
			Star3.color = ActiveStarColor;
		}
		if(starCount >= 2){
			Star2.color = ActiveStarColor;
		}
		if(starCount >= 1){
			Star1.color = ActiveStarColor;
		}
	}
}
