/*
 * Resizes a GUIComponent on the same GameObject by animating rect.width and rect.height from
 * fromSize to toSize, registering the clip under the id plus ".interpolatesize" for Run to play.
 */
using UnityEngine;

[RequireComponent (typeof (Animation))]
public class GUIActionInterpolateSize : GUIActionInterpolate {

	/// <summary>
	/// Values go straight into rect, so they act as percentages or as pixels depending on the
	/// component's isAspectRatioIndependent setting.
	/// </summary>
	public Vector2 fromSize = Vector2.zero;
	public Vector2 toSize = Vector2.zero;

	//executa interpolação de tamanho
	public override void Run() {
		animation.Play(id + ".interpolatesize");
	}

	//calcula as curvas utilizadas na interpolação
	public override void SetupInterpolation ()
	{
		SetupAnimation ();
		clip.ClearCurves ();
		clip.SetCurve(string.Empty, typeof(GUIComponent), "rect.width",
		              CreateCurveForProperty(fromSize.x, toSize.x));
		clip.SetCurve(string.Empty, typeof(GUIComponent), "rect.height",
		              CreateCurveForProperty(fromSize.y, toSize.y));
		animation.AddClip(clip, id + ".interpolatesize");
	}
}
