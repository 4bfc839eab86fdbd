/*
 * Moves a GUIComponent on the same GameObject by animating rect.x and rect.y from fromPosition to
 * toPosition, each through its own curve built from the shared normalized curve; the clip is
 * stored under the id plus ".interpolateposition", which Run plays.
 */
using UnityEngine;

public class GUIActionInterpolatePosition : GUIActionInterpolate {

	/// <summary>
	/// Both ends default to zero, so the animation holds the component at the origin until they are
	/// set.
	/// </summary>
	public Vector2 fromPosition = Vector2.zero;
	public Vector2 toPosition = Vector2.zero;

	//executa interpolação de posição
	public override void Run() {
		animation.Play (id + ".interpolateposition");
	}

	//calcula as curvas utilizadas na interpolação
	public override void SetupInterpolation() {
		SetupAnimation ();
		clip.ClearCurves ();
		clip.SetCurve (string.Empty, typeof(GUIComponent), "rect.x",
		               CreateCurveForProperty (fromPosition.x, toPosition.x));
		clip.SetCurve (string.Empty, typeof(GUIComponent), "rect.y",
		               CreateCurveForProperty (fromPosition.y, toPosition.y));
		animation.AddClip(clip, id + ".interpolateposition");
	}
}
