/*
 * Scene loader run by Update. LoadScene stores the scene and arms the Loading state. The next
 * Update plays "Loading.Anim" and moves to Load, and later Updates load the scene once the
 * animation stops playing. Run only plays the animation.
 */
using UnityEngine;

public class Loading : MonoBehaviour, Zenrotor.Application.LoadingBehaviour
{
	private enum States : int
	{
		None,
		Loading,
		Load,
	};
	
	private States currentState;
	private string scene = string.Empty;
	

	void Update ()
	{
		switch (currentState) {
			case States.None:
				break;
		case States.Loading:
			GetComponent<GUIEventAnimator>().CallGUIAction("Loading.Anim");
			currentState = States.Load;
			break;
		case States.Load:
			if (!animation.isPlaying) 
			{
				Application.LoadLevel(scene);
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Plays the loading animation, as the first step of LoadScene does.
	/// </summary>
	public void Run (float totalAnimationTime)
	{
		GetComponent<GUIEventAnimator>().CallGUIAction("Loading.Anim");
	}
	
	public void LoadScene (string scene)
	{
		this.scene = scene;
		currentState = States.Loading;
	}
}
