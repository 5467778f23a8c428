using UnityEngine;

/// <summary>
/// Manages notification scheduling, no need to be changed, should be placed in a gameObject named "SocialFeaturesController" placed in persistent MainMenu scene.
/// </summary>
public class SocialFeaturesManager : MonoBehaviour {
	public static SocialFeaturesManager Instance;
	
	void Awake () {
		// Survives scene loads so focus changes schedule and cancel reminders in every scene.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Schedules reminder notifications one day, one week and one month from now, to remind player to play.
	/// </summary>
	public void ScheduleRetentionNotification(){
		string message1 = "";
		
		if(Application.systemLanguage == SystemLanguage.French){
			message1 = "C'est l'heure de battre ton meilleur score !";
		} else {
			message1 = "Time to beat your highscore!";
		}
		
		string message2 = "";
		if(Application.systemLanguage == SystemLanguage.French){
			message2 = "C'est l'heure de battre ton meilleur score !";
		} else {
			message2 = "Time to beat your highscore!";
		}
		
		string message3 = "";
		if(Application.systemLanguage == SystemLanguage.French){
			message3 = "C'est l'heure de battre ton meilleur score !";
		} else {
			message3 = "Time to beat your highscore!";
		}
		
		string messageTitle = GameConstants.Instance.GameName;
		
		// Delays are in seconds: a day is 86400, a week 604800, and a month is taken as 30 days,
		// 2592000.
		int day = 60 * 60 * 24;
		int week = day * 7;
		int month = day * 30;

		AndroidNotificationManager.instance.ScheduleLocalNotification(messageTitle, message1, day);
		
		AndroidNotificationManager.instance.ScheduleLocalNotification(messageTitle, message2, week);
		
		AndroidNotificationManager.instance.ScheduleLocalNotification(messageTitle, message3, month);
		
		
	}

	public void CancelRetentionNotifications(){
		AndroidNotificationManager.instance.CancelAllLocalNotifications();
		
	}

	
	/// <summary>
	/// Losing focus schedules three reminders; regaining focus cancels all local notifications,
	/// including any scheduled elsewhere, so reminders stay pending only while the game is in the
	/// background.
	/// </summary>
	void OnApplicationFocus( bool focusStatus ) {
		if(focusStatus){
			CancelRetentionNotifications();
		}
		else{
			ScheduleRetentionNotification();
		}
	}
}
