using UnityEngine;

public class GUIActionSetVisible : GUIAction {

	private GUIComponent component;
	public bool visible = true;

	//Retorna referencias aos componentes
	void Start() {
		// Cached once at Start; the flag is read again by Paint on every call.
		component = GetComponent<GUIComponent> ();
	}

	//Seta visibilidade do componente atachado
	public override void Run() {
		if (component != null) {
			component.isVisible = visible;
		} else {
			Debug.LogError ("No GUIComponent attached in this game object");
		}
	}
}
