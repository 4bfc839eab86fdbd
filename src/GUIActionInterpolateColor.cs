/*
 * Animates the four channels of a GUIComponent's color on the same GameObject from fromColor to
 * toColor, each shaped by the inherited normalized curve. SetupInterpolation runs from the base
 * Start and registers the clip under the id plus ".interpolatecolor". Run plays that same name, so
 * it works only after that setup.
 */
using UnityEngine;

public class GUIActionInterpolateColor : GUIActionInterpolate {

	/// <summary>
	/// Defaults to fully transparent black, so an action left unset fades the component in toward
	/// white.
	/// </summary>
	public Color fromColor = new Color(0f, 0f, 0f, 0f);
	public Color toColor = Color.white;

	//executa interpolação de cor
	public override void Run() {
		animation.Play (id + ".interpolatecolor");
	}

	//calcula as curvas utilizadas na interpolação de acordo com o valor passado
	public override void SetupInterpolation() {
		SetupAnimation ();
		clip.ClearCurves ();
		clip.SetCurve(string.Empty, typeof(GUIComponent), "color.r",
		              CreateCurveForProperty(fromColor.r, toColor.r));
		clip.SetCurve(string.Empty, typeof(GUIComponent), "color.g",
		              CreateCurveForProperty(fromColor.g, toColor.g));
		clip.SetCurve(string.Empty, typeof(GUIComponent), "color.b",
		              CreateCurveForProperty(fromColor.b, toColor.b));
		clip.SetCurve(string.Empty, typeof(GUIComponent), "color.a",
		              CreateCurveForProperty(fromColor.a, toColor.a));
		animation.AddClip(clip, id + ".interpolatecolor");
	}
}
