/*
 * Switches the menu between the main, pack-select and level-select panels, one visible at a time,
 * and plays a button or back sound on each switch. Awake registers the singleton and checks
 * references, and Start opens the main panel. Level selection hands the pack id and level count to
 * LevelSelector to fill the list. Every switch plays through SoundManager.Instance, which must
 * exist.
 */
using UnityEngine;

/// <summary>
/// This component is used to manage UI elements apparition.
/// </summary>
public class UIController : MonoBehaviour {
	public static UIController Instance;
	public GameObject MainPanel;
	public GameObject LevelSelectPanel;
	public GameObject PackSelectPanel;
	public AudioClip ButtonSound;
	public AudioClip BackSound;

	void Awake()
	{
		Instance = this;
		// MainPanel is logged as an error because every view depends on it. The other two panels
		// only produce warnings because the switching methods check them for null.
		if(MainPanel == null){
			Debug.LogError("[UIController] Can't find Main Panel. Make sure the panel with game title is named 'Main Panel'");
		}
		if(LevelSelectPanel == null){
			Debug.LogWarning("[UIController] Can't find Level Select Panel. Make sure the panel of Level Selection is named 'Level Selector'");
		}
		if(PackSelectPanel == null){
			Debug.LogWarning("[UIController] Can't find Pack Select Panel. Make sure the panel of Pack Level Selection is named 'Pack Select'");
		}
	}

	// Use this for initialization
	void Start () {
		ShowMainPanel();
	}
	
	public void ShowPackSelector()
	{
		// The pack view switches only when all three panels are set. Otherwise nothing changes and
		// no sound plays.
		if(MainPanel != null && LevelSelectPanel != null && PackSelectPanel != null){
			MainPanel.SetActive(false);
			LevelSelectPanel.SetActive(false);
			PackSelectPanel.SetActive(true);
			SoundManager.Instance.Play(ButtonSound);
		}
	}
	
	public void ShowLevelSelect(int PackId, int LevelCount)
	{
		// The pack panel is optional here, and it is hidden only if it is set.
		if(MainPanel != null && LevelSelectPanel != null){
			MainPanel.SetActive(false);
			LevelSelectPanel.SetActive(true);
			LevelSelector.Instance.FillSelectorWithPack(PackId, LevelCount);
			if(PackSelectPanel != null){
				PackSelectPanel.SetActive(false);
			}
			SoundManager.Instance.Play(ButtonSound);
		}
	}

	public void ShowMainPanel()
	{
		// MainPanel is used without a null check, unlike the other panels. This runs from Start,
		// so the back sound also plays when the menu first opens.
		MainPanel.SetActive(true);
		if(LevelSelectPanel != null){
			LevelSelectPanel.SetActive(false);
		}
		if(PackSelectPanel != null){
			PackSelectPanel.SetActive(false);
		}
		SoundManager.Instance.Play(BackSound);
	}
}
