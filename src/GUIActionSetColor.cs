using UnityEngine;

public class GUIActionSetColor : GUIAction {

	private GUIComponent component;
	public Color color = Color.white;

	//Retorna referencias aos componentes
	void Start() {
		// Cached once at Start; Run only logs an error when no GUIComponent was present then.
		component = GetComponent<GUIComponent> ();
	}

	//Seta cor do componente atachado
	public override void Run() {
		if (component != null) {
			component.color = color;
		} else {
			Debug.LogError ("No GUIComponent attached in this game object");
		}
	}
}
