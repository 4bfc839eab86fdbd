using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class GUIActionPlaySound : GUIAction {

	public AudioClip clip; //som que ser&#225; reproduzido
	/// <summary>
	/// Passed to AudioSource.Play as a delay counted in samples, not seconds.
	/// </summary>
	public ulong delay; //atraso para reprodu&#231;&#227;o do som em amostras

	//reproduz som atachado &#224; classe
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
