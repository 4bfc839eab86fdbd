using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class GUIActionPlaySound : GUIAction {

	public AudioClip clip; //som que será reproduzido
	/// <summary>
	/// Passed to AudioSource.Play as a delay counted in samples, not seconds.
	/// </summary>
	public ulong delay; //atraso para reprodução do som em amostras

	//reproduz som atachado à classe
	public override void Run() { 
		audio.clip = clip;
		// Because the field is unsigned, this only checks for zero.
		if (delay <= 0) {
			audio.Play();
		} else {
			audio.Play(delay);
		}
	}
}
