using UnityEngine;

public class ZoomInOut : MonoBehaviour {
	
	public GUITexture guiBtn;
	public Texture2D imgActive;
	public Texture2D imgSimple;
	
	public enum ButtonType{zoomIn, zoomOut}
	public ButtonType btnType;

	void Start () 
	{
		// Set default image
		guiBtn.texture = imgSimple;   
	}
	
	void Update () 
	{
		// Unity reports touches as mouse input by default, so finger taps land here too.
		if(guiBtn.HitTest(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				// If mouse button down, set the active img
				guiBtn.texture = imgActive;
			}
			// The zoom step fires on release, and only when the release is over the button.
			if(Input.GetMouseButtonUp(0))
			{
				// If mouse button up, set the simple img
				guiBtn.texture = imgSimple;
				// Do button pressed action
				ButtonPressedAction();
			}
			
		}
		
	}
	
	void ButtonPressedAction()
	{
		// Switch all button types
		switch (btnType)
		{
        case ZoomInOut.ButtonType.zoomIn:
                // IndexZoom stays between 0 and 3; presses past either end leave it unchanged.
                if (Gun.IndexZoom < 3)
                {
                    Gun.IndexZoom++;
                }
                break;
		case ZoomInOut.ButtonType.zoomOut:
                if (Gun.IndexZoom > 0)
                {
                    Gun.IndexZoom--;
                }
                break;
		}
		
	}
}
