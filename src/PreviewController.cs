using UnityEngine;

/// <summary>
/// Shows the whole photo of the level in the GUITexture2D of its object.
/// </summary>
public class PreviewController : MonoBehaviour {
	
	public void Setup(Texture2D photo){
		GetComponent<GUITexture2D>().texture = photo;
	}
	
	public void Show(){
		GetComponent<GUITexture2D>().isVisible = true;
	}
	
	public void Hide(){
		GetComponent<GUITexture2D>().isVisible = false;
	}
}
