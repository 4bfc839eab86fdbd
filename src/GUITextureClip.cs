/*
 * Flip-book animation over GUITexture2D: Update advances texture through textures every frameTime
 * seconds, looping or holding the last image. Without autoPlay the texture is null, so nothing is
 * drawn until Play.
 */
using UnityEngine;


public class GUITextureClip : GUITexture2D 
{
	public Texture2D[] textures; 
	public float frameTime = 0.25f;
	
	public bool loop = true;
	public bool autoPlay = true;
	
	private int currentImage = 0;
	private float currentFrameTime = 0.0f;
	
	private bool hasStarted = false;
	
	private void Start ()
	{
		currentImage = 0;
		if(autoPlay)
		{
			texture = textures[currentImage];
			hasStarted = true;
		}
		else
		{
			texture = null;
			hasStarted = false;
		}
		
	}
	
	
	private void Update ()
	{
		if(hasStarted)
		{
			// The frame that switches images adds no time, so each image stays up slightly longer
			// than frameTime.
			if(currentFrameTime >= frameTime)
			{	
				if(loop)
				{
					// With 4 textures, image 3 goes to 0 here; without loop it stays at 3.
					currentImage = (currentImage + 1) % textures.Length;
				}
				else
				{
					currentImage = (currentImage + 1 < textures.Length) ? currentImage+1 : currentImage;
				}
				
				texture = textures[currentImage];
				currentFrameTime = 0.0f;
			}
			else
			{
				currentFrameTime += Time.deltaTime;
			}
		}
	}
	
	
	public void Restart ()
	{
		currentImage = 0;
		if(autoPlay)
		{
			texture = textures[currentImage];
			hasStarted = true;
		}
		else
		{
			texture = null;
			hasStarted = false;
		}
	}
	
	
	public void Play ()
	{
		texture = textures[currentImage];
		hasStarted = true;
	}
}
