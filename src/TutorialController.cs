/*
 * Steps through tutorial screens 0 to 3 as their buttons are clicked, hiding the current screen
 * and showing the next through GUIEventAnimator actions. After the last button it forwards a new
 * GUIMessage to mainMenuController.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour, GUIComponentHandler
{
    public GameObject mainMenuController;

    public void HandleMessage(GUIMessage m)
	{
		// The click sound plays for every message, even when the sender matches no branch.
		GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Tutorial.Click");
		
		// The sender's object name decides the step; unmatched names do nothing further.
		string buttonTutorialName = m.replyTo.name;
		
		if(buttonTutorialName == "Button_Tutorial_0")
		{
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.0.Invisible");
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.1.Visible");
		}
		else if(buttonTutorialName == "Button_Tutorial_1")
		{
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.1.Invisible");
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.2.Visible");
		}
		else if(buttonTutorialName == "Button_Tutorial_2")
		{
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.2.Invisible");
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.3.Visible");
		}
		else if(buttonTutorialName == "Button_Tutorial_3")
		{
			GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.3.Invisible");

		    // The new message keeps the original sender as replyTo, and SendMessage calls
		    // HandleMessage on mainMenuController by name.
		    GUIMessage message = new GUIMessage(0, m.replyTo, true);
            mainMenuController.SendMessage("HandleMessage", message);
		}
	}
}
