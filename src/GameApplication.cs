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
		// Run takes the length in milliseconds, as the GUI actions' length does; the scene switches
		// once it has passed.
		yield return new WaitForSeconds(500.0f / 1000);
		Application.LoadLevel(levelName);
	}
}
