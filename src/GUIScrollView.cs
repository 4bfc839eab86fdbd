/*
 * Touch-driven scroll container. SetupScrollView lines up the direct child containers along one
 * axis and computes the scroll limits. On each Repaint, DetectSlide turns a drag inside
 * touchRegion into a decaying speed, moves and clamps scrollPosition, and stores the step in
 * deltaScrollPosition. UpdateChildrenPositions then adds that step to every child's rect. Child
 * buttons are disabled while a drag moves.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class GUIScrollView : GUIContainer
{
	public enum ScrollViewType : int 
	{
		vertical = 0,
		horizontal = 1
	};
	
	public Rect touchRegion;
	public bool seeTouchRegion;
	public bool isEnable = true;
	public ScrollViewType type = ScrollViewType.horizontal;
	public float horizontalMargin;
	public float verticalMargin;
	
	public Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Most negative offset per axis, set by SetupScrollView; scrollPosition stays between this and
	/// 0.
	/// </summary>
	private Vector2 scrollPositionLimits = Vector2.zero;
	/// <summary>
	/// Change made by the last DetectSlide, applied to the children as a relative shift.
	/// </summary>
	private Vector2 deltaScrollPosition = Vector2.zero;
	
	public float touchStopFactor = 0.25f;
	public float touchSensibility = 4.0f;
	public float touchMaxMagnitude = 150.0f;
	
	
	private Vector2 touchSpeed = Vector2.zero;
	private Vector2 direction = Vector2.zero;
	private Vector2 magnitude = Vector2.zero;
	
	private bool isButtonsChildrenEnabled = true;
	
	
	// Use this for initialization
	void Start () 
	{
		SetupScrollView();		
	}
	
	override public void Paint ()
	{
		if(seeTouchRegion)
		{
			if(isAspectRatioIndependent)
			{
				// Testing Purposes
				GUI.Box(GUIComponent.DenormalizeRectPosition(touchRegion, anchor, container), "Touch Region");				
			}
			else
			{
				// Testing Purposes
				GUI.Box(GUIComponent.DenormalizeRect(touchRegion, anchor, container), "Touch Region");
			}
		}
		
		// OnGUI runs for several events a frame; the slide is applied once, on Repaint.
		if(isEnable && Event.current.type == EventType.Repaint)
		{
			scrollPosition = DetectSlide(scrollPosition);
			UpdateChildrenPositions();
		}
		
		base.Paint();
	}
	
	
	/// <summary>
	/// Only the axis matching type is applied, so in a horizontal view a vertical drag moves no
	/// child.
	/// </summary>
	private void UpdateChildrenPositions ()
	{
		float dx = 0;
		float dy = 0;
		
		switch (type) {
			case ScrollViewType.horizontal:
				dx = deltaScrollPosition.x;
				break;
			case ScrollViewType.vertical:
				dy = deltaScrollPosition.y;
				break;
			default:
				break;
		}
		
		foreach(GUIComponent component in guiComponents)
		{
			component.rect.x += dx;
			component.rect.y += dy;
		}
	}
	
	
	private Vector2 DetectSlide (Vector2 scrollPosition)
	{
		if (Input.touches.Length > 0) 
		{
			Touch touch = Input.touches[0];		
			Vector2 touchPosition = touch.position;
			// Touch y counts from the bottom of the screen and GUI rects from the top, so y is
			// flipped before the hit test.
			touchPosition.y = Screen.height - touch.position.y;

			bool isTouchingScrollRegion = false;
	
			if(isAspectRatioIndependent)
			{
				isTouchingScrollRegion = GUIComponent.DenormalizeRectPosition(touchRegion, anchor, container).Contains(touchPosition);
			}
			else
			{
				isTouchingScrollRegion = GUIComponent.DenormalizeRect(touchRegion, anchor, container).Contains(touchPosition);
			}
			
			// Buttons come back on whenever any touch is present and go off again only on a Moved
			// phase inside the region, so a tap after a drag can press them.
			EnableAllGUIButtons(true);
			if (isTouchingScrollRegion) 
			{
				switch (touch.phase) 
				{
				case TouchPhase.Began:
					break;
				case TouchPhase.Ended:
					break;
				case TouchPhase.Moved:
					// direction is the drag's sign for moves of a pixel or more, and magnitude is
					// its size capped at touchMaxMagnitude; a 30-pixel drag to the right gives
					// speed 30.
					direction.x = Mathf.Clamp(touch.deltaPosition.x, -1.0f, 1.0f);
					magnitude.x = Mathf.Clamp(Mathf.Abs(touch.deltaPosition.x), 0.0f, touchMaxMagnitude);
			
					touchSpeed.x = magnitude.x * direction.x;
			
					direction.y = Mathf.Clamp(touch.deltaPosition.y, -1.0f, 1.0f);
					magnitude.y = Mathf.Clamp(Mathf.Abs(touch.deltaPosition.y), 0.0f, touchMaxMagnitude);
			
					touchSpeed.y = magnitude.y * direction.y;
					
					EnableAllGUIButtons(false);
					break;
				case TouchPhase.Stationary:
					break;
				}
			}
		}

		float sx = scrollPosition.x;
		float sy = scrollPosition.y;

		// Apply Speeds and Time
		sx += touchSensibility * touchSpeed.x * Time.deltaTime;
		// With sensibility 4, speed 30 and a 0.016 s frame, x moves by 1.92. Y is subtracted
		// because touch y grows upward.
		sy -= touchSensibility * touchSpeed.y * Time.deltaTime;	

		// Apply Limits
		sx = Mathf.Clamp(sx, scrollPositionLimits.x , 0);
		sy = Mathf.Clamp(sy, scrollPositionLimits.y, 0);

		deltaScrollPosition.x = sx - scrollPosition.x;
		deltaScrollPosition.y = sy - scrollPosition.y;

		scrollPosition.x = sx;
		scrollPosition.y = sy;

		// Speed falls by touchStopFactor × magnitude per second, so with 0.25 a fling stops in
		// about 4 seconds. The clamp keeps it from changing sign.
		if (direction.x > 0) 
		{
			touchSpeed.x = Mathf.Clamp(touchSpeed.x - touchStopFactor * magnitude.x * Time.deltaTime,0.0f ,touchMaxMagnitude);
		}

		if (direction.x < 0) 
		{
			touchSpeed.x = Mathf.Clamp(touchSpeed.x + touchStopFactor * magnitude.x * Time.deltaTime, -touchMaxMagnitude, 0.0f);				
		}

		if (direction.y > 0) 
		{
			touchSpeed.y = Mathf.Clamp(touchSpeed.y - touchStopFactor * magnitude.y * Time.deltaTime,0.0f ,touchMaxMagnitude);
		}

		if (direction.y < 0) 
		{
			touchSpeed.y = Mathf.Clamp(touchSpeed.y + touchStopFactor * magnitude.y * Time.deltaTime, -touchMaxMagnitude, 0.0f);				
		}
				
		return scrollPosition;
	}
	
	public void AddChild(GUIContainer containerChild)
	{
		throw new System.Exception("Not Implemented Yet : GUIScrollView.AddChild");
	}
	
	/// <summary>
	/// Uses direct children only, which also leaves out this object, placing each at 50 + i × (size
	/// + margin). Three children 30 wide with a margin of 5 sit at 50, 85 and 120, so the x limit
	/// is -70 and the last can scroll to 50.
	/// </summary>
	public void SetupScrollView ()
	{
		float xLimit = 0.0f;
		float yLimit = 0.0f;
		
		scrollPosition = Vector2.zero;
		
		GUIContainer[] containers = GetComponentsInChildren<GUIContainer>();
		guiComponents.Clear();

		int i = 0;
		foreach(GUIContainer container in containers)
		{
			if(container.transform.parent == transform)
			{
				switch (type)
				{
				case ScrollViewType.horizontal:
					container.rect.x = 50 + i * (container.rect.width + horizontalMargin);
					break;
				case ScrollViewType.vertical:
					container.rect.y = 50 + i * (container.rect.height + verticalMargin);
					break;
				}
				
				if(xLimit < container.rect.x)
				{
					xLimit = container.rect.x;
				}
				if(yLimit < container.rect.y)
				{
					yLimit = container.rect.y;
				}
				
				guiComponents.Add(container);
				i++;				
			}
		}
		
		scrollPositionLimits.x = -(xLimit - 50);
		scrollPositionLimits.y = -(yLimit - 50);
		
	}
	
	/// <summary>
	/// Skips the child search when the requested state matches the cached one.
	/// </summary>
	private void EnableAllGUIButtons(bool enable)
	{
		if(enable == isButtonsChildrenEnabled)
		{
			return;
		}
		
		GUIButton[] buttonComponents = GetComponentsInChildren<GUIButton>();
		foreach(GUIButton button in buttonComponents)
		{
			button.isEnable = enable;
		}
		
		isButtonsChildrenEnabled = enable;
	}
}
