/*
 * Each OnGUI pass, also in the editor, applies one skin and paints one panel when enabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIRender : MonoBehaviour {

	public bool isEnable=true;
	public GUIComponent panel;
    public GUISkin skin;
	
	void OnGUI () {
        // Applied before the enable check, so it is set even when painting is skipped.
        GUI.skin = skin;
		if(isEnable&&panel!=null){
			panel.Paint();	
		}
	
	}
}
