/*
 * Setup configures one stage tile and attaches it to a GUIScrollView, setting its lock overlay,
 * button, cover and container link.
 */
using UnityEngine;

public class StagePrefab : MonoBehaviour
{
	public GUITexture2D lockImage;
	public GUITexture2D cover;
	public GUIButton button;
	
	public void Setup(int stageID, Texture2D coverImage, bool isLocked, GUIScrollView scrollView, GameObject handler)
	{
		name = string.Empty+stageID;
		
		lockImage.isVisible = isLocked;
		button.isVisible = !isLocked;
		button.handler = handler;
		
		// The button takes the same ID string, e.g. "4", so the button's own name carries the
		// stage ID.
		button.name = name;
		
		cover.texture = coverImage;
		
		transform.parent = scrollView.transform;
		GetComponent<GUIContainer>().container = scrollView;
		GetComponent<GUIContainer>().isVisible = true;
	}
}
