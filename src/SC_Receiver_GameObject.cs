using UnityEngine;

/// <summary>
/// Activates its SelfGameObject when UserGameObject is called.
/// </summary>
public class SC_Receiver_GameObject : MonoBehaviour {

	public GameObject SelfGameObject;
	
	public void UserGameObject()
	{
		SelfGameObject.SetActive(true);
	}
}
