/*
 * Draws a clickable button through Unity's immediate-mode GUI. When it is clicked while isEnable
 * is true, it sends HandleMessage with a GUIMessage built from 0 and this button to the handler
 * object. Drawing happens whenever Paint is called, for example from a parent container's
 * PaintContent.
 */
using UnityEngine;

//classe que representa um botao com interface personalizada
//esta classe possui os estilos de botao padrão do unity,
//porem e altamente customizavel
[ExecuteInEditMode]
[System.Serializable]
public class GUIButton : GUIComponent {

	public GUIContent content;
	public GUIStyle customStyle;
	public GameObject handler;
	public bool useCustomStyle = true;
	public bool isEnable = true;

	//pinta botão no gui
	public override void Paint() {
		if (isVisible) {
			ApplyColorModifierBegin();
			// Aspect-ratio-independent buttons keep rect width and height as pixels; otherwise all
			// four values are percentages of the parent or the screen.
			if (isAspectRatioIndependent) {
				if (useCustomStyle) {
					// GUI.Button is evaluated first, so a disabled button is still drawn and still
					// reacts visually; only the message is held back. RequireReceiver makes Unity
					// log an error if the handler has no HandleMessage method.
					if (GUI.Button(this.DenormalizeRectPosition(), content, customStyle) && isEnable) {
						handler.SendMessage("HandleMessage", new GUIMessage(0, this), SendMessageOptions.RequireReceiver);
					}
				} else {
					if (GUI.Button(this.DenormalizeRectPosition(), content) && isEnable) {
						handler.SendMessage("HandleMessage", new GUIMessage(0, this), SendMessageOptions.RequireReceiver);
					}
				}
			} else {
				if (useCustomStyle) {
					if (GUI.Button(this.DenormalizeRect(), content, customStyle) && isEnable) {
						handler.SendMessage("HandleMessage", new GUIMessage(0, this), SendMessageOptions.RequireReceiver);
					}
				} else {
					if (GUI.Button(this.DenormalizeRect(), content) && isEnable) {
						handler.SendMessage("HandleMessage", new GUIMessage(0, this), SendMessageOptions.RequireReceiver);
					}
				}
			}
			ApplyColorModifierEnd();
		}
	}

	public void SetActive (bool active) {
		this.isEnable = active;
	}
}
