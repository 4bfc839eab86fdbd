using UnityEngine;

public static class GUIAnimationCurves {

	public static AnimationCurve popUp;

	//Cria curvas cedidas
	static GUIAnimationCurves () {
		//popup: escala maior que o final -> escala menor que o final -> escala final
		Keyframe[] popUpKeyframes = CreatePopUpKeyframes ();
		popUp = new AnimationCurve (popUpKeyframes);
	}

	public static Keyframe[] CreatePopUpKeyframes () {
		Keyframe[] k = new Keyframe[3];
        // The value rises to 1.5 at the midpoint and settles at 1, so a mapped property overshoots
        // by half the range.
        k[0] = new Keyframe(0.0f, 0.0f, 2.0f, 2.0f);
        k[1] = new Keyframe(0.5f, 1.5f, 0.8f, 0.8f);
        k[2] = new Keyframe(1.0f, 1.0f, -1.6f, -1.6f);
		return k;
	}
}
