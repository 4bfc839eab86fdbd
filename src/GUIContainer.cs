/*
 * Groups child GUIComponents. It draws a GUI box for itself, then paints its direct children in
 * ascending zOrder. All of this happens inside its own color modifier, so the children's tints
 * multiply with its color.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class GUIContainer : GUIComponent {

	public GUIContent content;
	public GUIStyle customStyle;
	public bool useCustomStyle = true;
	protected ArrayList guiComponents = new ArrayList();

	void Start() {
		guiComponents.Clear();
		GUIComponent[] components = GetComponentsInChildren<GUIComponent> ();
		foreach (GUIComponent spriteComponent in components) {
			// GetComponentsInChildren also returns components on this object and on deeper
			// descendants; keeping only those whose parent is this transform leaves grandchildren
			// to be painted by their own nested container.
			if (spriteComponent != this && spriteComponent.transform.parent == transform) {
				guiComponents.Add(spriteComponent);
			}
		}
		// Sort uses GUIComponent's CompareTo, so lower zOrder is painted first and ends up
		// underneath.
		guiComponents.Sort ();
	}

	//pinta o container no gui
	public override void Paint() {
		if (isVisible) {
			ApplyColorModifierBegin();
			if (isAspectRatioIndependent) {
				if (useCustomStyle) {
					GUI.Box (this.DenormalizeRectPosition (), content, customStyle);
				} else {
					GUI.Box (this.DenormalizeRectPosition (), content);
				}
			} else {
				if (useCustomStyle) {
					GUI.Box (this.DenormalizeRect (), content, customStyle);
				} else {
					GUI.Box (this.DenormalizeRect (), content);
				}
			}
			PaintContent ();
			ApplyColorModifierEnd();
		}
	}

	//Paint componentes atachados ao container
	protected void PaintContent() {
		foreach (GUIComponent spriteComponent in guiComponents) {
			spriteComponent.Paint();
		}
	}

	//Re-atualiza lista de componentes
	public void UpdateComponentsList() {
		// Only Start and this method fill the list, so call it after adding or removing child
		// components at runtime.
		guiComponents.Clear();
		GUIComponent[] components = GetComponentsInChildren<GUIComponent> ();
		foreach (GUIComponent spriteComponent in components) {
			if (spriteComponent != this && spriteComponent.transform.parent == transform) {
				guiComponents.Add(spriteComponent);
			}
		}
		guiComponents.Sort ();
	}
}
