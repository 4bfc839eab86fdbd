using UnityEngine;

public class GUIActionSetPosition : GUIAction {

	private GUIComponent component;
	public Vector2 position = Vector2.zero;

	//Retorna referencias aos componentes
	void Start() {
		component = GetComponent<GUIComponent> ();
	}

	//Seta posição do componente atachado
	public override void Run() {
		if (component != null) {
			// Units are the component's rect units, percentages unless it uses aspect-independent
			// sizing.
			component.rect.x = position.x;
			component.rect.y = position.y;
		} else {
			Debug.LogError ("No GUIComponent attached in this game object");
		}
	}
}
