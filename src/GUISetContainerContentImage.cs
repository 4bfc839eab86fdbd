/*
 * Run replaces the image of the GUIContainer on this object with the assigned texture, logging an
 * error when none is attached.
 */
using UnityEngine;

public class GUISetContainerContentImage : GUIAction
{
	public Texture2D texture;
	private GUIContainer component;
	
	void Start()
	{
		component = this.GetComponent<GUIContainer>();
	}

	public override void Run()
	{
		if(component != null)
		{
			component.content.image = texture;
		}
		else
		{
			Debug.LogError("No GUIContainer attached in this game object");
		}
	}
}
