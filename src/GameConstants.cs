/*
 * Exposes the game name through a static instance set in Awake.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	public static GameConstants Instance;

	public string GameName;

	void Awake()
	{
		Instance = this;
	}
}
