/*
 * Recolours the gameplay HUD for a theme. The telemetry background, the steering wheel and the
 * vehicle buttons get one RGB colour per theme.
 */
using UnityEngine;

public class ThemeGamePlay : Theme 
{
	// Articles controlled by theme
	public UISprite telemetryBGinner;
	public UISprite steeringWheelInner;
	
	public UIButton[] vehicleCommonsButtons;
	public UISprite[] vehicleCommonsSprites;
	public bool isUseGamePlayMode = true;

	/// <summary>
	/// NONE, WHITE, NEON_BLUE and any other type reach the default branch, so the colours stay as
	/// they are.
	/// </summary>
	public override void setTheme (Themes.Type type)
	{
		switch(type)
		{
			// Channel values are written on a 0 to 255 scale and converted by
			// ColorPicker.getColorFrom255.
			case Themes.Type.CARBON: setColor_UI_Sprite(telemetryBGinner, 101f, 101f, 101f);	setColor_UI_Sprite(steeringWheelInner, 200f, 200f, 200f); setColor_UI_Buttons(vehicleCommonsButtons, 200f, 200f, 200f); break;
			case Themes.Type.TAXI_YELLOW: setColor_UI_Sprite(telemetryBGinner, 254f, 195f, 0f);	setColor_UI_Sprite(steeringWheelInner, 254f, 195f, 0f); setColor_UI_Buttons(vehicleCommonsButtons, 254f, 195f, 0f); break;							  
			case Themes.Type.DARK_CARBON: setColor_UI_Sprite(telemetryBGinner, 53f, 53f, 53f);	setColor_UI_Sprite(steeringWheelInner, 53f, 53f, 53f); setColor_UI_Buttons(vehicleCommonsButtons, 53f, 53f, 53f); break;
			case Themes.Type.ORANGE: setColor_UI_Sprite(telemetryBGinner, 253f, 121, 0f);	setColor_UI_Sprite(steeringWheelInner, 253f, 121f, 0f); setColor_UI_Buttons(vehicleCommonsButtons, 253f, 121f, 0f); break;
			default: break;
		}
	}

	// Helper color setters
	private void setColor_UI_Sprite (UISprite sprite , float r, float g, float b)
	{
		sprite.color = ColorPicker.getColorFrom255 (r, g, b);
	}
	
	private void setColor_UI_Button (UIButton button , float r, float g, float b)
	{
		// The default and hover states share the theme colour.
		button.defaultColor = ColorPicker.getColorFrom255 (r, g, b);
		button.hover = ColorPicker.getColorFrom255 (r, g, b);
		// The pressed state is near-white for every theme, whatever values are passed in.
		button.pressed = ColorPicker.getColorFrom255 (254f, 254f, 254f);
	}
	
	private void setColor_UI_Sprites (UISprite[] list, float r, float g, float b)
	{
		for (int i = 0; i < list.Length; i++)
		{
			setColor_UI_Sprite (list[i], r, g, b);
		} 
	}
	
	private void setColor_UI_Buttons (UIButton[] list ,float r, float g, float b)
	{
		for (int i = 0; i < list.Length; i++)
		{
			setColor_UI_Button (list[i], r, g, b);
		}
	}
	
	
	#region logs
	
	private void log (string info)
	{
		MasterDebug.log ("ThemeManager: "+info);
	}
	
	#endregion
}
