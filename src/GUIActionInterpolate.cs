using UnityEngine;
using System;

[RequireComponent (typeof (Animation))]
public abstract class GUIActionInterpolate : GUIAction {

	public AnimationCurve normalizedCurve; //curva normalizada com valor no eixo Y entre 0 e 1
	public bool usePredefinedInterpolationType; //true se o tipo de interpolação vai ser utilizado
	public InterpolationType interpolationType; //tipo de interpolação pre definido
	public float length = 1000; //duração da animação
	protected AnimationClip clip;

	void Start() {
		SetupInterpolation ();
	}

	//executa animação
	public override void Run() {
		// Plays the ".interpolatesize" clip name; the subclasses override Run with their own clip
		// names.
		animation.Play (id + ".interpolatesize");
	}

	public abstract void SetupInterpolation();

	protected void SetupAnimation() {
		clip = new AnimationClip ();
		if (usePredefinedInterpolationType) {
			// This replaces any curve set in the inspector whenever the predefined type is
			// enabled.
			normalizedCurve = GetPredefinedCurve(interpolationType);
		}
	}

	//gera a curva em cima da curva normalizada e da propriedade desejada
	protected AnimationCurve CreateCurveForProperty(float fromPropertyValue, float toPropertyValue) {
		// Fewer than two keys throws rather than building a curve, so a predefined type with no
		// curve here fails at setup.
		if (normalizedCurve.keys.Length >= 2) {
			Keyframe[] keyframes = new Keyframe[normalizedCurve.keys.Length];
			for(int i = 0; i < normalizedCurve.keys.Length; i++) {
				// Key times are scaled by length/1000, so length is in milliseconds: with length
				// 500 a key at time 1 lands at 0.5 seconds. Key values map 0..1 onto from..to, and
				// a value of 1.5 overshoots past the target.
				keyframes[i] = new Keyframe(normalizedCurve.keys[i].time * length / 1000,
				                            UnityEngine.Mathf.Lerp(fromPropertyValue, toPropertyValue, normalizedCurve.keys[i].value),
				                            normalizedCurve.keys[i].inTangent,
				                            normalizedCurve.keys[i].outTangent);
			}
			AnimationCurve curve = new AnimationCurve(keyframes);
			return curve;
		}
		throw new Exception("Curva normalizada deve possuir no mínimo 2 keyframes");
	}

	//retorna curvas predefinidas
	protected AnimationCurve GetPredefinedCurve(InterpolationType type) {
		switch (type) {
		case InterpolationType.PopUp:
			return GUIAnimationCurves.popUp;
		}
		// Any type not listed returns null.
		return null;
	}

	public enum InterpolationType {
		PopUp
	}
}
