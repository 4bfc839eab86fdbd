using UnityEngine;

/// <summary>
/// An action on a GUI object that GUIEventAnimator runs by its id.
/// </summary>
public abstract class GUIAction : MonoBehaviour {

	public string id;

	public abstract void Run();
}
