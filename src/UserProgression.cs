using UnityEngine;


/// <summary>
/// Do not change anything in this script - it is there to manage save/load game score, it is not part of the core mechanics, and only provides ids/score for levels.
/// </summary>
public class UserProgression : MonoBehaviour {
	const string UnlockPrefix = "unlock_";
	const string ScorePrefix = "score_";
	
	/// <summary>
	/// Key examples: pack 2 level 5 gives "pack2_level5", while pack 0 level 5 gives just "level5".
	/// </summary>
	private static string GetKeyFromPackId(int id){
		return "pack"+id;
	}
	
	private static string GetKeyFromLevelId(int packId, int levelId){
		string key = "level"+levelId;
		if(packId != 0){
			key = GetKeyFromPackId(packId) +"_"+key;
		}
		return key;
	}
	
	public static bool IsPackUnlocked(int packId)
	{
		string key = UnlockPrefix+GetKeyFromPackId(packId);
		
		// Pack 0 and negative ids are always unlocked without reading PlayerPrefs.
		if(packId<0 || packId == 0){
			return true;
		}
		
		// Settings key to -1, will return the value -1, we then know if the key is set
		int unlockStatus = PlayerPrefs.GetInt(key,-1);
		// Any stored value of 0 or more counts as unlocked.
		if(unlockStatus > -1)
		{
			return true;
		}
		return false;
	}
	
	public static void UnlockPack(int id)
	{
		string key = UnlockPrefix+GetKeyFromPackId(id);
		if(!IsPackUnlocked(id)){
			
			// 0 marks unlocked; -1 is only the read default meaning unset.
			PlayerPrefs.SetInt(key,0);
		}
	}
	
	public static bool IsLevelUnlocked(int packId, int levelId)
	{
		string key = UnlockPrefix+GetKeyFromLevelId(packId, levelId);
		
		// Levels 1 and below are always unlocked in every pack.
		if(levelId<0 || levelId == 0 || levelId == 1){
			return true;
		}
		
		// Settings key to -1, will return the value -1, we then know if the key is set
		int unlockStatus = PlayerPrefs.GetInt(key,-1);
		if(unlockStatus > -1)
		{
			return true;
		}
		return false;
	}
	
	public static void UnlockLevel(int packId, int levelId)
	{
		string key = UnlockPrefix+GetKeyFromLevelId(packId, levelId);
		if(!IsLevelUnlocked(packId, levelId)){
			
			PlayerPrefs.SetInt(key,0);
		}
	}
		
	/// <summary>
	/// Save a score for a level id, overwrite previous score if a higher one is set.
	/// </summary>
	/// <param name='levelId'>
	/// Level identifier.
	/// </param>
	/// <param name='score'>
	/// Score.
	/// </param>
	public static void SaveScoreForLevel(int packId, int levelId, float score)
	{
		SaveScoreForLevel(packId, levelId, score, false);
	}
	/// <summary>
	/// Saves the score for level. If higher than already set score, it will be overwrite, unless overWriteLower is set to true
	/// </summary>
	/// <param name='levelId'>
	/// Level identifier.
	/// </param>
	/// <param name='score'>
	/// Score.
	/// </param>
	/// <param name='overwriteLower'>
	/// Overwrite.
	/// </param>
	public static void SaveScoreForLevel(int packId, int levelId, float score, bool overwriteLower)
	{
		// e.g. pack 1 level 3 uses the key "score_pack1_level3".
		string key = ScorePrefix+GetKeyFromLevelId(packId, levelId);
		if(overwriteLower){
			PlayerPrefs.SetFloat(key, score);
		} else {
			// An unset score reads as 0, so a first score is stored only if above 0.
			float scoreSetInMemory = GetScoreForLevel(packId, levelId);
			if(scoreSetInMemory < score){
				PlayerPrefs.SetFloat(key, score);
			}
		}
		
	}
	
	/// <summary>
	/// Gets the score for level.
	/// </summary>
	/// <returns>
	/// The score for level, or 0 if no score is saved.
	/// </returns>
	/// <param name='levelId'>
	/// Level identifier.
	/// </param>
	public static float GetScoreForLevel(int packId, int levelId)
	{
		string key = ScorePrefix+GetKeyFromLevelId(packId, levelId);
		// An unset score reads as 0, indistinguishable from a saved 0.
		return PlayerPrefs.GetFloat(key, 0);
	}
}
