/*
 * Plays one clip from musics by index on the required AudioSource, restarting it; Mute silences it
 * without stopping.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicController : MonoBehaviour 
{

	public AudioClip[] musics;
	
	public void PlayMusic(int id)
	{
		audio.clip = musics[id];
		audio.Play();
	}

	public void StopMusic()
	{
		audio.Stop();
	}
	
	public void Mute(bool b)
	{
		audio.mute = b;
	}
}
