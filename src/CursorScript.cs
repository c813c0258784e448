/*
 * Swaps the mouse cursor between a pointer and a hover texture on non-mobile platforms. Each frame
 * Update checks the object under the UI camera and passes setCursor whether it has both a UIButton
 * and a UISprite.
 */
using UnityEngine;

public class CursorScript : CustomUnitySingletonPersistent<CursorScript>
{
	public Texture2D PointerCursor;
	public Texture2D HoverCursor;
	public CursorMode cursorMode;
	public Vector2 hotSpot = Vector2.zero;
 	
	private bool isHovering;
	
	void Start()
	{
		// overRide forces the first call through, because isHovering already starts false and the
		// change check would otherwise skip it.
		if(!Application.isMobilePlatform)
			setCursor(false, true);
	}
	
	void Update()
	{
		if(!Application.isMobilePlatform)
		{
			if(UICamera.hoveredObject != null)
			{
				var obj = UICamera.hoveredObject;
				setCursor(obj.GetComponent<UIButton>() != null && obj.GetComponent<UISprite>() != null);
			}
			else
			{
				setCursor(false);
			}
		}
	}
 
	private void setCursor(bool hover, bool overRide = false)
	{
		// Only a change in hover state reaches Cursor.SetCursor, so the cursor isn't reset every
		// frame.
		if(isHovering != hover || overRide)
		{
			isHovering = hover;
			Cursor.SetCursor(hover ? HoverCursor : PointerCursor, hotSpot, cursorMode);
		}
	}
}
