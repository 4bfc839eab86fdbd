using UnityEngine;

/// <summary>
/// A star of the level complete panel: its GUITexture2D shows gold while enabled, silver otherwise.
/// </summary>
public class StarController : MonoBehaviour {
	
	public bool isEnable;
	public Texture2D goldStarTexture;
	public Texture2D silverStarTexture;
	
	void Update(){
		GetComponent<GUITexture2D>().texture = isEnable ? goldStarTexture : silverStarTexture;
	}
	
	public void RestartStars(){
		isEnable = false;
	}
}
