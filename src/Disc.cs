/*
 * Flies a launched disc: Launch starts two repeating timers, one slowing it and one turning speed
 * into score, while Update writes its velocity each frame. Tap records tap times, and CheckForTaps
 * turns the recent count into disc speed and launcher rotation. Stop is reached from the slowdown
 * timer or a boundary trigger; it zeroes motion, cancels the timers and calls GameOver.
 */
using UnityEngine;
using System.Collections.Generic;

public class Disc : MonoBehaviour
{
    private float speed;
    private Rigidbody2D discRigidbody;
    private Vector2 discDirection;
    private Animation discAnimation;
    private Animation leftArmAnimation;
    private Animation launcherGroupAnimation;
    private Animation endTutoAnimation;
    private GameObject discSprite;
    private float actualRotationSpeed;
    private GameObject departure;
    private AudioSource windSound;
    private AudioSource launchSound;
    private Launcher launcher;

    public float discSpeed = 0.5f;
    private float speedX = 1f;
    public float speedFactor = 15f;
    public float discDecreasingSpeedValue = 0.005f;
    public float discDecreasingSpeedFrequency = 0.25f;
    public float discRotationSpeed = 100f;
    /// <summary>
    /// Tap timestamps in ascending Time.time order; GetTapsForLastSeconds relies on that order, and
    /// entries are never removed here.
    /// </summary>
    private List<float> Taps = new List<float>(2048);

    void Start()
    {
        this.discRigidbody = this.GetComponent<Rigidbody2D>();
        this.discAnimation = this.GetComponent<Animation>();
        this.leftArmAnimation = GameObject.Find("LeftArm").GetComponent<Animation>();
        this.launcherGroupAnimation = GameObject.Find("BACKGROUNDS").GetComponent<Animation>();
        this.endTutoAnimation = GameObject.Find("Panel Tuto").GetComponent<Animation>();
        this.discSprite = GameObject.Find("Disc Sprite");
        this.departure = GameObject.Find("DEPARTURE");
        this.windSound = GameObject.Find("Wind").GetComponent<AudioSource>();
        this.launchSound = GameObject.Find("LaunchSound").GetComponent<AudioSource>();
        this.launcher = FindObjectOfType<Launcher>();
    }

    void Update()
    {

        // Set every frame, so before Launch the zero direction keeps the disc still; speedX falls
        // from 1 to fade horizontal drift.
        this.discRigidbody.velocity = new Vector2(discDirection.x * speedX, discDirection.y * discSpeed);
        discSprite.transform.Rotate(Vector3.forward, actualRotationSpeed * Time.deltaTime);
    }

    public void Launch(Vector3 direction)
    {
        this.discDirection = direction;
        this.leftArmAnimation.Play("LeftArm");
        this.launcherGroupAnimation.Play("Background");
        this.endTutoAnimation.Play("EndTuto");
        this.actualRotationSpeed = this.discRotationSpeed;
        this.launchSound.Play();
        InvokeRepeating("DecreaseSpeed", 0, discDecreasingSpeedFrequency);
        InvokeRepeating("Scoring", 0, 0.25f);
    }

    void DecreaseSpeed()
    {
        // Above 4, speed drops 0.005 per tick, otherwise 0.075: from 4.5 it takes 100 ticks to
        // reach 4, then 54 more to reach zero.
        if (discSpeed > 4)
        {
            discSpeed -= discDecreasingSpeedValue;
            if (windSound.pitch > 0)
            {
                windSound.pitch -= 0.025f;
            }
        }
        else if (discSpeed < 4 || discSpeed > 0)
        {
            discSpeed -= discDecreasingSpeedValue * 15;
        }
        // Shrinks by 0.02 per tick but stops near 0.02, so sideways motion does not end until
        // Stop.
        if (speedX > 0.02f)
        {
            speedX -= 0.02f;
        }
        if (discSpeed <= 0)
        {
            this.Stop();
        }
    }

    void Stop()
    {
        this.discSpeed = 0;
        this.actualRotationSpeed = 0;
        speedX = 0;
        CancelInvoke();
        GameManager.Instance.GameOver();
        this.windSound.pitch = 0.1f;

        if (GameManager.Instance.CurrentScore > 100)
        {
            discAnimation.Play("Disc");
        }
    }

    public void CheckForTaps()
    {
        // Both values count taps in the last 7 seconds: 20 taps give discSpeed 20 * 15 / 50 = 6
        // and a launcher rotation speed of 300.
        this.discSpeed = GetTapsForLastSeconds(7) * speedFactor / 50;
        launcher.UpdateRotationSpeed(GetTapsForLastSeconds(7) * speedFactor);
    }

    public void Tap()
    {
        Taps.Add(Time.time);
    }

    private int GetTapsForLastSeconds(float seconds)
    {
        int res = 0;
        float time = Time.time;

        // Scans newest first and stops at the first tap outside the window: at time 10 with taps
        // 1, 4, 5, 9 and a 7 second window, three count.
        for (int i = Taps.Count - 1; i >= 0; i--)
        {
            if (Taps[i] > time - seconds)
            {
                res++;
            }
            else
            {
                return res;
            }
        }


        return res;
    }

    void OnTriggerEnter2D(Collider2D trig)
    {
        if (trig.gameObject.tag == "Boundarie")
        {
            Stop();
        }
        // At a score of 1200 or more, the bottom boundary no longer ends the flight.
        if (trig.gameObject.name == "Bottom Boundarie" && GameManager.Instance.CurrentScore < 1200)
        {
            Stop();
        }
        if (trig.gameObject.name == "LIMIT")
        {
            // Keeps x and moves the disc back to the departure height.
            transform.position = new Vector2(this.gameObject.transform.position.x, departure.transform.position.y);
        }
    }

    void Scoring()
    {
        // Speed 6 adds 3 points per 0.25 s tick and sets pitch to 0.2; speeds below 2 add nothing.
        GameManager.Instance.AddScore((int)(discSpeed / 2));
        this.windSound.pitch = discSpeed / 30;
    }
}
