/*
 * Grid layout for direct child GUI components, filled row by row up to rows × columns items.
 * SetupTableView rebuilds the grid from the current children, and AddChild places one more child
 * in the next free cell. Both switch each child to TopLeft anchoring. SetupInternalView takes the
 * first child's size as the cell size and computes the grid's start offset from internalAnchor.
 */
using System;
using UnityEngine;

public class GUITableView : GUIContainer
{
	
	public int rows = 1;
	public int columns = 1;
	public float horizontalMargin;
	public float verticalMargin;
	public GUIComponent.AnchorType internalAnchor;
	
	
	/// <summary>
	/// Next free cell; AddChild advances it and SetupTableView resets it to the first cell.
	/// </summary>
	private int currentRow = 0;
	private int currentColumn = 0;
	private Vector2 initialPosition = Vector2.zero;
	
	
	public void AddChild(GUIComponent gui)
	{
		// Children beyond capacity or not parented directly to this object are ignored.
		if(guiComponents.Count < this.rows * this.columns && gui.transform.parent == transform)
		{
			gui.anchor = GUIComponent.AnchorType.TopLeft;
			gui.rect.x = 0;
			gui.rect.y = 0;
			
			guiComponents.Add(gui);
			
			// The start offset depends on the first child's size, so it is computed when that
			// child arrives.
			if(guiComponents.Count == 1)
			{
				SetupInternalView();
			}
			
			gui.rect.x = this.currentColumn * (gui.rect.width + this.horizontalMargin) + initialPosition.x;
			gui.rect.y = this.currentRow * (gui.rect.height + this.verticalMargin) + initialPosition.y;
			
			// Fills left to right, then wraps: with 2 columns the cells run (column 0, row 0), (1,
			// 0), (0, 1), (1, 1).
			if(this.currentColumn < this.columns - 1)
			{
				this.currentColumn++;
			}
			else
			{
				this.currentColumn = 0;
				this.currentRow++;
			}
		}
	}
	
	public void SetupTableView ()
	{
		guiComponents.Clear();
		currentColumn = 0;
		currentRow = 0;
		int count = 0;
		
		GUIComponent[] content = GetComponentsInChildren<GUIComponent>();
		foreach(GUIComponent gui in content)
		{
			// GetComponentsInChildren includes this object, so it is skipped. The loop stops once
			// capacity is reached.
			if(gui != this && gui.transform.parent == transform)
			{
				if(count < this.rows * this.columns)
				{
					guiComponents.Add(gui);
					gui.anchor = GUIComponent.AnchorType.TopLeft;
					gui.rect.x = 0;
					gui.rect.y = 0;
					count++;
				}
				else
				{
					break;
				}
			}
		}
		
		if(guiComponents.Count > 0)
		{
			SetupInternalView();
			foreach(GUIComponent gui in guiComponents)
			{
				gui.rect.x = this.currentColumn * (gui.rect.width + this.horizontalMargin) + initialPosition.x;
				gui.rect.y = this.currentRow * (gui.rect.height + this.verticalMargin) + initialPosition.y;
			
				if(this.currentColumn < this.columns - 1)
				{
					this.currentColumn++;
				}
				else
				{
					this.currentColumn = 0;
					this.currentRow++;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Treats 100 as the full width and height. The grid spans columns × first-child width plus the
	/// margins between columns, and rows likewise. The leftover space is halved on centred axes or
	/// used whole on right and bottom ones. An axis a case does not set keeps its earlier value,
	/// which starts at zero.
	/// </summary>
	private void SetupInternalView ()
	{
		if(guiComponents.Count > 0)
		{
			GUIComponent gui = (GUIComponent)guiComponents[0];
			float width = gui.rect.width;
			float height = gui.rect.height;
			
			Vector2 denormalizedViewSize = new Vector2(this.columns * width, this.rows * height);
			
			switch (internalAnchor) 
			{
				case GUIComponent.AnchorType.Center:
					// With 2 columns of 30 and a margin of 5: (100 - 60 - 5) / 2 = 17.5.
					initialPosition.x = (100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin) / 2;
					initialPosition.y = (100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin) / 2;						
					break;
				
				case GUIComponent.AnchorType.Top:					
					initialPosition.x = (100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin) / 2;
					break;
				
				case GUIComponent.AnchorType.Left:
					initialPosition.y = (100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin) / 2;
					break;
				
				case GUIComponent.AnchorType.Right:
					initialPosition.x = 100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin;
					initialPosition.y = (100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin) / 2;
					break;
				
				case GUIComponent.AnchorType.Bottom:
					initialPosition.x = (100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin) / 2;
					initialPosition.y = 100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin;
					break;	
				
				case GUIComponent.AnchorType.TopLeft:
					break;
				
				case GUIComponent.AnchorType.TopRight:
					initialPosition.x = 100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin;								
					break;
				
				case GUIComponent.AnchorType.BottomLeft:
					initialPosition.y = 100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin;					
					break;	
				
				case GUIComponent.AnchorType.BottomRight:
					initialPosition.x = 100 - denormalizedViewSize.x - (columns - 1) * this.horizontalMargin;
					initialPosition.y = 100 - denormalizedViewSize.y - (rows - 1) * this.verticalMargin;
					break;		
			
			}
		}
	}
	
}
