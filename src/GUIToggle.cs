/*
 * Toggle whose two styles swap on every state change, so customStyle shows the current state's
 * look. A change the user makes in Paint is sent to handler as HandleMessage with a GUIMessage
 * whose what is 0 and whose obj is the new state. SetStatusOn changes the state and styles without
 * sending anything.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIToggle : GUIComponent
{
	
	public GUIContent content;
	public GUIStyle customStyle;
	public GUIStyle customStyleChanged;
	public GameObject handler;
	
	public bool useCustomStyle = true;
	public bool on = true;
	/// <summary>
	/// State seen on the last Paint, compared each time to detect a click.
	/// </summary>
	private bool lastStatus = true;
	
	public override void Paint()
	{		
		if(isVisible)
		{
			ApplyColorModifierBegin();			
			if(isAspectRatioIndependent)
			{
				if(useCustomStyle)
				{					
					on = GUI.Toggle(this.DenormalizeRectPosition(), on, content, customStyle);				
				}
				else
				{
					on = GUI.Toggle(this.DenormalizeRectPosition(), on, content);				
				}				
			}
			else
			{
				if(useCustomStyle)
				{					
					on = GUI.Toggle(this.DenormalizeRect(), on, content, customStyle);				
				}
				else
				{
					on = GUI.Toggle(this.DenormalizeRect(), on, content);				
				}
			}			
		}
		

		if(lastStatus != on)
		{
			lastStatus = on;
			
			GUIStyle temp = customStyle;
			customStyle = customStyleChanged;
			customStyleChanged = temp;
			
			handler.SendMessage("HandleMessage",  new GUIMessage(0, this, on));
		}
			
		ApplyColorModifierEnd();
	}
	
	
	public void SetStatusOn(bool on)
	{
		if(lastStatus != on)
		{
			this.on = on;
			lastStatus = on;
			
			GUIStyle temp = customStyle;
			customStyle = customStyleChanged;
			customStyleChanged = temp;
		}
	}
	
}
