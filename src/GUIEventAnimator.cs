using UnityEngine;

public class GUIEventAnimator : MonoBehaviour {

	//chama método Run() da interface GUIAction que possui o id desejado
	public void CallGUIAction(string guiActionId) {
		// Every matching action in the hierarchy runs, so duplicate ids all fire.
		GUIAction[] actions = GetComponentsInChildren<GUIAction> ();
		foreach (GUIAction action in actions) {
			if (action.id == guiActionId) {
				action.Run();
			}
		}
	}

	//retorna a GUIAction que possui o id informado, caso exista
	GUIAction FindActionWithID(string id) {
		GUIAction[] actions = GetComponentsInChildren<GUIAction> ();
		foreach (GUIAction action in actions) {
			if (action.id == id) {
				return action;
			}
		}
		// Throws rather than returning null when no action matches.
		throw new System.Exception("No components with this action id");
	}
}
