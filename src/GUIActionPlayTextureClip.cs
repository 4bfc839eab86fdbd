/*
 * Restarts and plays the GUITextureClip found on the same GameObject at Start, logging an error
 * when there is none.
 */
using UnityEngine;

public class GUIActionPlayTextureClip : GUIAction {

	GUITextureClip component;

	void Start() {
		component = GetComponent<GUITextureClip> ();
	}

	//re-inicia animação e reproduz o textureclip
	public override void Run() {
		if (component != null) {
			component.Restart();
			component.Play();
		} else {
			Debug.LogError ("No GUITextureClip attached in this game object");
		}
	}
}
