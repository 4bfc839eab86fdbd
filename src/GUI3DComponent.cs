/*
 * Sets the x scale to the camera's aspect ratio, about 1.78 on 16:9, keeping y and z; guiCamera
 * must be assigned before Awake.
 */
using UnityEngine;


public class GUI3DComponent : MonoBehaviour
{
	
	public Camera guiCamera;
	
	
	private void Awake ()
	{
		Vector3 localScale = transform.localScale;
		
		transform.localScale = new Vector3(guiCamera.aspect, localScale.y, localScale.z);
	}
}
