using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Fills the level select panel: one entry per level of a pack, with its stars, clickable when unlocked.
/// </summary>
public class LevelSelector : MonoBehaviour {
	public static LevelSelector Instance;

	public List<StarsWidget> LevelEntries = new List<StarsWidget>();

	void Awake()
	{
		Instance = this;
	}

	public void FillSelectorWithPack(int packId, int levelCount)
	{
		for(int i = 0; i < LevelEntries.Count; i++){
			StarsWidget entry = LevelEntries[i];
			entry.gameObject.SetActive(i < levelCount);
			if(i < levelCount){
				entry.UpdateStarObtained(packId, i);
				entry.GetComponent<Button>().interactable = UserProgression.IsLevelUnlocked(packId, i);
			}
		}
	}
}
