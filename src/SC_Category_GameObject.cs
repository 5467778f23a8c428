using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object-swapping customization: it hides every listed GameObject and then shows only the one tied
/// to the active selector.
/// </summary>
public class SC_Category_GameObject : SC_Category {
	
	public List<GameObject> AllSwitchableReceivers = new List<GameObject>();
	
	public override void ApplyCustomization()
	{
		Debug.Log("Switching Gameobject...");
		foreach(GameObject go in AllSwitchableReceivers){
			// Everything is deactivated first, so that exactly one object stays visible even when
			// the new choice is also in the list.
			go.SetActive(false);
		}
		GameObject concernedGameObject = (ActiveSelector as SC_Selector_GameObject).ConcernedGameObject;
		concernedGameObject.SetActive(true);
	}
}
