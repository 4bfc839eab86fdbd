/*
 * Scene loader whose one method switches to the main menu scene by name.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    public void LoadMainMenu()
	{
		Application.LoadLevel("scene_mainmenu");
	}
}
