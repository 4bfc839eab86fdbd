using UnityEngine;

public class GUIActionSetSize : GUIAction {

	private GUIComponent component;
	public Vector2 size = Vector2.zero;

	//Retorna referencias aos componentes
	void Start() {
		component = GetComponent<GUIComponent> ();
	}

	//Seta tamanho do componente atachado
	public override void Run() {
		if (component != null) {
			// Interpreted as a percentage or as pixels depending on isAspectRatioIndependent.
			component.rect.width = size.x;
			component.rect.height = size.y;
		} else {
			Debug.LogError ("No GUIComponent attached in this game object");
		}
	}
}
