using UnityEngine;

public class GUIActionSetButtonEnable : GUIAction {

	private GUIButton component;
	public bool enable = true;

	//Retorna referencias aos componentes
	void Start() {
		// Cached once at Start; Run only logs an error when no GUIButton was present then.
		component = GetComponent<GUIButton> ();
	}

	//Seta habilitação do botão atachado
	public override void Run() {
		if (component != null) {
			component.isEnable = enable;
		} else {
			Debug.LogError ("No GUIButton attached in this game object");
		}
	}
}
