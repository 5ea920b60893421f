/*
 * Lays out and draws the level-failed screen: a dimmed 960-unit column, one of two captions picked
 * by time_visible, and buttons to the level list and to restart. CalculateRects places the button
 * row according to the advertisement layout and must run before the screen is shown.
 */
using UnityEngine;

public class HUD_Failed_Settings : HUD_SETTINGS {
	private const float CAPTION_TOP_MARGIN		=  64;
	private const float BUTTONS_TOP_MARGIN		= 936;
	private const float BUTTONS_SPACE			=  94;		// + ITEMS_SIZE/2
	private const float ITEMS_SIZE 				= 188;
	
	#region Settings

	//Open textures
	public Texture2D	captionFailedTexture;
	public Texture2D	captionTimeTexture;
	public Texture2D	levelsTexture;
	public Texture2D	restartTexture;
	public Texture2D	skipTexture;
	public Texture2D	overlayTexture;
	//Open rects
	protected Rect		backRect;
	protected Rect		captionRect;
	protected Rect		captionTimeRect;
	protected Rect		button1Rect;
	protected Rect		button2Rect;
	protected Rect		button3Rect;
	//Positions
	protected float		starsY;
	protected float		buttonsY;
	//Visibility
	public		bool	visible			= 	false;
	public		bool	time_visible	= 	false;

	#endregion
	
	#region CalculateRects
	protected void CalculateRects(){
		backRect = new Rect(Screen.width/2f -Settings.scaleY(480), 0, 
		                    Settings.scaleY(960), Screen.height);
		
		captionRect = new Rect(Screen.width/2f - Settings.scaleY(423/2f), Settings.scaleY(CAPTION_TOP_MARGIN),
		                       Settings.scaleY(423), Settings.scaleY(180));
		
		captionTimeRect = new Rect(Screen.width/2f - Settings.scaleY(812.6f/2), Settings.scaleY(CAPTION_TOP_MARGIN),
		                       Settings.scaleY(812.6f), Settings.scaleY(102));
		//Buttons
		float x				= backRect.x + backRect.width/2;
		float item_size 	= Settings.scaleY(ITEMS_SIZE);      
		float level_top		= 0f;

		// With a Custom ad, the buttons sit 40 px below an ad-height band centred on screen;
		// otherwise they sit 40 px above an ad of AD_HEIGHT at the bottom. Neither offset is
		// scaled.
		if (Advertisement.addType == Advertisement.AdvertisementType.Custom) {
			level_top	= Screen.height/2f + (Advertisement.AD_HEIGHT/2f) + 40f;
		}else{
			level_top	= Screen.height - Advertisement.AD_HEIGHT - item_size - 40f;
		}

		// The buttons sit 47 scaled units on either side of the centre line, leaving a 94-unit gap
		// between them.
		button1Rect = new Rect( x - item_size - Settings.scaleY(47f), level_top, item_size, item_size);
		button2Rect = new Rect(x + Settings.scaleY(47f), level_top, item_size, item_size);

	}
	#endregion
	
	void Update () {}
	
	#region OnGUI
	private void OnGUI () {
		if (!visible)
			return;

		// Uses the depth field inherited from HUD_SETTINGS; lower GUI depths are drawn on top.
		GUI.depth = depth;

		Graphics.DrawTexture(backRect, overlayTexture, new Rect(0, 0, 1, 1), 10, 10, 10, 10);
		
		if(time_visible){
			Graphics.DrawTexture(captionTimeRect, captionTimeTexture);
		}else {
			Graphics.DrawTexture(captionRect, captionFailedTexture);
		}


		Graphics.DrawTexture(button1Rect, levelsTexture);
		// The same actions as on the end-level screen: levels shows an ad and loads scene 1, and
		// restart reloads the current scene.
		if (GUI.Button(button1Rect, string.Empty)){
			SoundClass.PlayClick();
			Advertisement.HideBanner1();
			Advertisement.HideBanner2();
			Advertisement.showAd();
			Application.LoadLevel(1);
		}
		if(GUI.Button(button2Rect, string.Empty)){
			SoundClass.PlayClick();
			Advertisement.HideBanner1();
			Advertisement.HideBanner2();
			Application.LoadLevel(Application.loadedLevel);
		}
		Graphics.DrawTexture(button2Rect, restartTexture);
	}
	#endregion
}
