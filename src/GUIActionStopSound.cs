/*
 * Stops the AudioSource on this GameObject, either at once or by lowering its volume over fadeOut
 * seconds in a coroutine, then restores the volume read at Start so the next play is not silent.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]
public class GUIActionStopSound : GUIAction {

	public float fadeOut; //tempo de fade
	private bool isStopping;
	private float originalVolume = 1f;

	void Start() {
		originalVolume = audio.volume;
	}

	//para o som atachado à classe
	public override void Run() {
		// isStopping stays true until the fade ends, so a second Run during a fade is ignored.
		if (!isStopping) {
			if (audio.isPlaying) {
				isStopping = true;
				if (fadeOut > 0) {
					StartCoroutine(FadeOutRoutine ());
				} else {
					isStopping = false;
					audio.Stop ();
					audio.volume = originalVolume;
				}
			}
		}
	}

	IEnumerator FadeOutRoutine () {
		while (audio.volume > 0) {
			// Each frame removes deltaTime/fadeOut; with fadeOut 2 and volume 1 this takes about 2
			// seconds, and a lower starting volume ends sooner.
			audio.volume -= Time.deltaTime / fadeOut;
			yield return null;
		}
		isStopping = false;
		audio.Stop();
		audio.volume = originalVolume;
	}
}
