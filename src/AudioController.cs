/*
 * Keeps the sound and music settings in GameEnvironment and the audio under this object in step.
 * Turning sound on or off mutes or unmutes every child AudioSource, while music only records its
 * flag. On start, the child toggles named "Music" and "Sound" are set to the stored flags.
 */
using UnityEngine;
using Zenrotor.Environment;

public class AudioController : MonoBehaviour 
{
	
	private void Start ()
	{
		// The sources under this object start muted when sound is off.
		EnableSound(GameEnvironment.IsSoundEnable());
		// SetStatusOn changes a toggle without sending its change message, so this sync does not
		// call back into the handlers.
		GUIToggle[] guiToggle = GetComponentsInChildren<GUIToggle>();
		
		foreach(GUIToggle toggle in guiToggle)
		{
			if(toggle.name == "Music")
			{
				toggle.SetStatusOn(GameEnvironment.IsMusicEnable());
			}
			if(toggle.name == "Sound")
			{
				toggle.SetStatusOn(GameEnvironment.IsSoundEnable());
			}
		}
	}
	
	public void EnableSound (bool enable)
	{			
		GameEnvironment.EnableSound(enable);
		
		AudioSource[] audioSources = GetComponentsInChildren<AudioSource>();
		foreach(AudioSource audioSource in audioSources)
		{
			audioSource.mute = !enable;
		}
	}
	
	public void EnableMusic (bool enable)
	{		
		GameEnvironment.EnableMusic(enable);
	}
	
}
