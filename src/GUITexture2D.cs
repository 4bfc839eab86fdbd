/*
 * Draws the texture in the component's rect when visible and a texture is set, between the
 * colour-modifier begin and end calls. Aspect-ratio independent components use the position-only
 * denormalization, others the full rect.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUITexture2D : GUIComponent 
{
	public Texture2D texture;
	public ScaleMode scaleMode;
	public float imageAspect;
	public bool alphaBlend = true;
	
	public override void Paint()
	{		
		if(isVisible && texture != null)
		{			
			ApplyColorModifierBegin();			
			if(isAspectRatioIndependent)
			{
				GUI.DrawTexture(this.DenormalizeRectPosition(), texture, scaleMode, alphaBlend, imageAspect);				
			}
			else
			{
				GUI.DrawTexture(this.DenormalizeRect(), texture, scaleMode, alphaBlend, imageAspect);				
			}			
			ApplyColorModifierEnd();
		}		
	}
	
	public void UseImageSize ()
	{
		Debug.LogWarning("Not implemented yet");
	}
}
