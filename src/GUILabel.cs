/*
 * Draws a text or image label through GUI.Label inside the component's color modifier.
 * isAspectRatioIndependent picks pixel-sized or percentage-sized placement, and useCustomStyle
 * picks the custom or default style.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUILabel : GUIComponent {
	
	public GUIContent content;
	public GUIStyle customStyle;
	public bool useCustomStyle = true;
	
	//pinta label no gui
	public override void Paint() {
		if (isVisible) {
			ApplyColorModifierBegin();
			if (isAspectRatioIndependent) {
				if (useCustomStyle) {
					GUI.Label(this.DenormalizeRectPosition(), content, customStyle);
				} else {
					GUI.Label(this.DenormalizeRectPosition(), content);
				}
			} else {			
				if (useCustomStyle) {
					GUI.Label(this.DenormalizeRect(), content, customStyle);
				} else {
					GUI.Label(this.DenormalizeRect(), content);
				}
			}
			ApplyColorModifierEnd();
		}
	}
}
