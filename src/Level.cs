using UnityEngine;

/// <summary>
/// A level of a pack, with the scores its stars need, lowest first (three at most).
/// </summary>
public class Level : MonoBehaviour {
	public int id;
	public int PackId;
	public float[] StarScores = new float[0];

	public int GetStarsForScore(float score)
	{
		int stars = 0;
		foreach(float starScore in StarScores){
			if(score >= starScore){
				stars++;
			}
		}
		return stars;
	}

	public static Level GetLevelById(int packId, int levelId)
	{
		foreach(Level l in FindObjectsOfType<Level>()){
			if(l.PackId == packId && l.id == levelId){
				return l;
			}
		}
		Debug.LogError("[Level] Can't find level "+levelId+" of pack "+packId);
		return null;
	}
}
