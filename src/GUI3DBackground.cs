/*
 * Stretches the GUITexture over the whole screen, centred on the object's position: on an 800x480
 * screen the inset is (-400, -240, 800, 480).
 */
using UnityEngine;


[RequireComponent (typeof(GUITexture))]
public class GUI3DBackground : MonoBehaviour 
{
	
	// Use this for initialization
	void Start ()
	{
		GUITexture texture = GetComponent<GUITexture>();
		texture.pixelInset = new Rect(- Screen.width/2, 
			- Screen.height/2, 
			Screen.width, 
			Screen.height);
	}
}
