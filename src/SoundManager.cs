using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;
	
	private AudioSource MenuSoundAudioSource;
		
	void Awake()
	{
		// The last instance to wake wins, and it needs an AudioSource on the same GameObject.
		Instance = this;
		MenuSoundAudioSource = GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Sets the pitch of the current audiosource.
	/// </summary>
	public void SetPitch (float p){
		MenuSoundAudioSource.pitch = p;
	}
	
	/// <summary>
	/// Play the specified audio clip once on the GameObject audiosource.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	public void Play(AudioClip clip)
	{
		Debug.Log("Playing...");
		// A null source or clip does nothing, silently.
		if(MenuSoundAudioSource != null && clip != null){
			Debug.Log("with source and clip : "+clip.name);
			MenuSoundAudioSource.PlayOneShot(clip);
		}
	}
	
	/// <summary>
	/// Play the specified audio clip in a loop, using the GameObject audiosource.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	public void PlayInLoop(AudioClip clip)
	{
		Debug.Log("Looping...");
		if(MenuSoundAudioSource != null && clip != null){
			Debug.Log("with source and clip : "+clip.name);
			// Looping uses the source's main clip, replacing whatever it was playing; one-shots
			// from Play sound alongside it.
			MenuSoundAudioSource.loop = true;
			MenuSoundAudioSource.clip = clip;
			MenuSoundAudioSource.Play();
		}
	}
	
	/// <summary>
	/// Loop is cleared so a later Play on this source does not repeat.
	/// </summary>
	public void StopLooping(){
		MenuSoundAudioSource.loop = false;
		MenuSoundAudioSource.Stop();
	}
	
	/// <summary>
	/// Plays at volume, then restores the previous volume of the audiosource.
	/// </summary>
	/// <param name='clip'>
	/// Clip.
	/// </param>
	/// <param name='volume'>
	/// Volume.
	/// </param>
	public void PlayAtVolume(AudioClip clip, float volume)
	{
		float defaultVolume = MenuSoundAudioSource.volume;

		MenuSoundAudioSource.volume = volume;
		
		if(MenuSoundAudioSource != null && clip != null){
			MenuSoundAudioSource.PlayOneShot(clip);
			
		}
		
		MenuSoundAudioSource.volume = defaultVolume;
	}
}
