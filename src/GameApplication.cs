using System.Collections;
using UnityEngine;

public class GameApplication : MonoBehaviour
{
	
	public GameApplication ()
	{
	}
	
	/// <summary>
	/// A null behaviour loads at once; otherwise a coroutine delays the load.
	/// </summary>
	public void LoadLevel (string levelName, Zenrotor.Application.LoadingBehaviour animationBehaviour)
	{
		if(animationBehaviour != null)
		{
			StartCoroutine(LoadWithAnimation(levelName, animationBehaviour));
		}
		else
		{
			Application.LoadLevel(levelName);
		}
	}
		
	static IEnumerator LoadWithAnimation (string levelName, Zenrotor.Application.LoadingBehaviour animationBehaviour)
	{
		animationBehaviour.Run(500.0f);
		// The scene switches only after this full wait, whatever the animation length.
		yield return new WaitForSeconds(500.0f);
		Application.LoadLevel(levelName);
	}
}
