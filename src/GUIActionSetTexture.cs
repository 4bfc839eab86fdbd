using UnityEngine;

public class GUIActionSetTexture : GUIAction {

	public Texture2D texture;
	private GUITexture2D component;

	//Retorna referencias aos componentes
	void Start() {
		// Cached once at Start; a GUITexture2D added afterwards is not picked up.
		component = GetComponent<GUITexture2D>();
	}

	//Seta textura do componente atachado
	public override void Run() {
		if (component != null) {
			component.texture = texture;
		} else {
			Debug.LogError ("No GUITexture2D attached in this game object");
		}
	}
}
