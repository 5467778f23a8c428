/*
 * Turns touches into a disc throw. In the menu, a new touch starts play. In game and before
 * launch, each new touch taps the disc and records the pointer height, and a release well above
 * that height launches the disc toward the aim object. Start finds the launcher, disc, sound and
 * aim object, then starts play and repeats the disc's tap check on a timer until launch cancels
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class Gameplay : MonoBehaviour
{
	public static Gameplay Instance;

	Touch touch;
	Vector3 startingTouchPosition;
	float startingTouchPosY;
	Vector3 endTouchPosition;
	Vector3 discDirection;
	Launcher launcher;
	float maxRotation;
	Disc disc;


	public bool hasDiscLaunched;

	public float rotationSpeed;
	public float rotationSpeedAugmentationValue = 1f;
	public float decreasingRotationSpeedValue = 0.1f;
	public float checkForTapsFrequency = 0.1f;
	AudioSource speedUpRotationSound;

	[HideInInspector]
	List<ParticleSystem> particles = new List<ParticleSystem>();


	GameObject viseur;

	AudioSource winSound;


	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		launcher = GameObject.FindObjectOfType<Launcher>();
		disc = GameObject.FindObjectOfType<Disc>();
		speedUpRotationSound = GameObject.Find("RotationSound").GetComponent<AudioSource>();
		viseur = GameObject.Find("viseur");
		StartGameplay();
	}

	void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				if (GameManager.Instance.CurrentGameState == GameManager.GameState.MENU)
				{
					GameManager.Instance.StartGameplay();
				}

				if (GameManager.Instance.CurrentGameState == GameManager.GameState.INGAME)
				{
					if (!hasDiscLaunched)
					{
						disc.Tap();
						startingTouchPosY = Input.mousePosition.y;
						speedUpRotationSound.Play();
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				if (!hasDiscLaunched)
				{
						if (GameManager.Instance.CurrentGameState == GameManager.GameState.INGAME)
						{
						CheckForSlide();
						}
				}
			}
		}
	}

	void IncreaseRotationSpeed()
	{
		rotationSpeed += rotationSpeedAugmentationValue;
		launcher.UpdateRotationSpeed(rotationSpeed);
		speedUpRotationSound.Play();
		startingTouchPosition = Input.mousePosition;
		startingTouchPosY = startingTouchPosition.y;
	}

	void CheckForTaps()
	{
		disc.CheckForTaps();
	}

	void CheckForSlide()
	{
		// A launch needs the pointer to end more than 100 units above its starting height: from
		// 300, a release at 450 launches and one at 380 does not.
		if (Input.mousePosition.y > startingTouchPosY + 100 && hasDiscLaunched == false)
		{
			LaunchDisc();
		}
	}

	void StopRotation()
	{
		CancelInvoke();
		launcher.UpdateRotationSpeed(0);
	}

	void LaunchDisc()
	{
		Debug.Log("Launch");
		hasDiscLaunched = true;
		// CancelInvoke ends the repeating CheckForTaps set up in StartGameplay, and the launcher
		// stops turning.
		StopRotation();
		endTouchPosition = viseur.transform.position;
		// The direction runs from the launcher to the aim object and is not normalized here.
		Vector3 discDirection = endTouchPosition - launcher.transform.position;
		disc.Launch(discDirection);
	}

	public void StartGameplay()
	{
		GameManager.Instance.StartGameplay();
		GameManager.Instance.ShowHUD(true);
		InvokeRepeating("CheckForTaps", 0, checkForTapsFrequency);
	}

	public void GameplayNextStep()
	{

	}
}
