/*
 * Lays out and draws the level-complete screen in a 960-unit-wide column centred on screen, with
 * every size given in reference units passed through Settings.scaleY. CalculateRects must run
 * before the first visible OnGUI and needs badgeBestTexture assigned, because it reads that
 * texture's size. The subclass fills the time, star and visibility fields, which OnGUI only reads.
 * OnGUI draws the overlay, caption, stars, time labels and record badge, and handles the three
 * navigation buttons.
 */
using UnityEngine;

public class HUD_EndLevelSettings : HUD_Label {
	private const float CAPTION_TOP_MARGIN		=  20;
	private const float STARS_TOP_MARGIN		= 214;		// 214 + 188/2 = 308
	private const float BUTTONS_TOP_MARGIN		= 700;		// 700 + 188/2 = 794
	private const float STARS_SPACE				=  60;		// + ITEMS_SIZE/2
	private const float BUTTONS_SPACE			=  94;		// + ITEMS_SIZE/2
	private const float ITEMS_SIZE 				= 188;

	#region Settings

	//Level time
	protected float	levelTime		= 	0;		//	Seconds

	//Open textures
	public Texture2D	captionCompleteTexture;
	public Texture2D	starFullTexture;
	public Texture2D	starEmptyTexture;
	public Texture2D	timeTexture;
	public Texture2D	bestTexture;
	public Texture2D	badgeBestTexture;
	public Texture2D	levelsTexture;
	public Texture2D	restartTexture;
	public Texture2D	nextTexture;
	public Texture2D	overlayTexture;
	//Open rects
	protected Rect		backRect;
	protected Rect		captionRect;
	protected Rect		timeRect;
	protected Rect		bestRect;
	protected Rect		button1Rect;
	protected Rect		button2Rect;
	protected Rect		button3Rect;
	protected Rect		star1Rect;
	protected Rect		star2Rect;
	protected Rect		star3Rect;
	protected Rect		badgeRect;
	protected Rect		badgeAnimationStartRect;
	protected Rect		badgeAnimationEndRect;
	//Positions
	protected float		starsY;
	protected float		buttonsY;
	//Stars
	protected bool		star1			=	false;
	protected bool		star2			=	false;
	protected bool		star3			=	false;
	//Display time
	protected float		displayTime		= 	0f;		//	Seconds
	//Visibility
	protected	bool	visible			= 	false;
	public		bool	bestTimeVisible	= 	false;
	public		bool	badgeVisible	= 	false;

	//Time setting
	protected int		star1Time		= 	0;		//	Seconds
	protected int		star2Time		= 	0;		//	Seconds
	protected int		star3Time		= 	0;		//	Seconds
	protected float		bestTime		= 	0f;		//	Seconds
	protected bool		isBestTime		=	false;

	protected int		userStar		=	0;

	#endregion

	#region CalculateRects
	protected void CalculateRects(){
		backRect = new Rect(Screen.width/2f -Settings.scaleY(480), 0, 
		                    Settings.scaleY(960), Screen.height);
		
		captionRect = new Rect(Screen.width/2f - Settings.scaleY(353), Settings.scaleY(CAPTION_TOP_MARGIN),
		                       Settings.scaleY(706), Settings.scaleY(170));
		
		starsY 		= Settings.scaleY(STARS_TOP_MARGIN);
		
		float x			= backRect.x + backRect.width/2;
		float item_size = Settings.scaleY(ITEMS_SIZE);
		// The stars span -342..-154, -94..94 and 154..342 around the centre x, leaving the 60-unit
		// STARS_SPACE between each; star2 uses BUTTONS_SPACE, which equals half of ITEMS_SIZE, so
		// it is centred.
		star1Rect = new Rect(x - Settings.scaleY(342), starsY, item_size, item_size);
		star2Rect = new Rect(x - Settings.scaleY(BUTTONS_SPACE), starsY, item_size, item_size);
		star3Rect = new Rect(x + Settings.scaleY(154), starsY, item_size, item_size);
		
		
		//Buttons
		item_size = Settings.scaleY(ITEMS_SIZE);
		buttonsY = Settings.scaleY(BUTTONS_TOP_MARGIN);
		
		// The buttons span -376..-188, -94..94 and 188..376 around x, leaving 94-unit gaps.
		button1Rect = new Rect(x - Settings.scaleY(376), buttonsY, item_size, item_size);
		button2Rect = new Rect(x - Settings.scaleY(BUTTONS_SPACE), buttonsY, item_size, item_size);
		button3Rect = new Rect(x + Settings.scaleY(ITEMS_SIZE), buttonsY, item_size, item_size);
		
		// Level Time

		float stepy 	= (int)(star1Rect.y + star1Rect.height + Settings.scaleY(30) + Settings.scaleY(65));
		float top		= stepy + Settings.scaleY(65) + Settings.scaleY(CAPTION_TOP_MARGIN);
		timeRect	= new Rect(star1Rect.x, stepy, Settings.scaleY(220)*1.1f, Settings.scaleY(64)*1.1f);

		// The best-time rect is 0.75 of the time label's base size and is right-aligned to
		// timeRect's right edge.
		bestRect	= new Rect(star1Rect.x + timeRect.width - Settings.scaleY(220) * 0.75f, top, Settings.scaleY(220) *0.75f, Settings.scaleY(64) * 0.75f);

		// Badge Rects
		badgeAnimationEndRect = new Rect(backRect.x+backRect.width - (Settings.scaleY(badgeBestTexture.width)/1.5f/2), starsY+item_size/2, 
		                                 Settings.scaleY(badgeBestTexture.width)/1.5f, Settings.scaleY(badgeBestTexture.height)/1.5f);

		// It starts just off the right edge of the screen at three times the end size, and
		// UpdateNewValue in the subclass lerps it into place.
		badgeAnimationStartRect = new Rect(Screen.width, badgeAnimationEndRect.y, badgeAnimationEndRect.width*3f , badgeAnimationEndRect.height*3f);


		badgeRect = badgeAnimationStartRect;
	}
	#endregion
	void Update () {

	}
    #region OnGUI
    private void OnGUI () {
        if (visible == false)
            return;

		// The four 10s are border widths, so the overlay's edges keep their size while its middle
		// stretches over the whole column.
		Graphics.DrawTexture(backRect, overlayTexture, new Rect(0, 0, 1, 1), 10, 10, 10, 10);
		Graphics.DrawTexture(captionRect, captionCompleteTexture);

		Graphics.DrawTexture(star1Rect, GetStarTexture(star1));
		Graphics.DrawTexture(star2Rect, GetStarTexture(star2));
		Graphics.DrawTexture(star3Rect, GetStarTexture(star3));

		Graphics.DrawTexture(button1Rect, levelsTexture);
		// The levels button shows an ad and loads scene index 1, restart reloads the current
		// scene, and next defers to GameCore; each hides both banners first.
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
		if(GUI.Button(button3Rect, string.Empty)){
			SoundClass.PlayClick();
			Advertisement.HideBanner1();
			Advertisement.HideBanner2();
			GameCore.LoadNextLevel();
		}
		// Drawn after their GUI.Button calls, so these textures cover the default button skin.
		Graphics.DrawTexture(button2Rect, restartTexture);
		Graphics.DrawTexture(button3Rect, nextTexture);
		if(badgeVisible){
			Graphics.DrawTexture(badgeRect, badgeBestTexture);
		}

		Graphics.DrawTexture(timeRect, timeTexture);
		DisplayTime(displayTime, (int)(timeRect.x + timeRect.width + Settings.scaleY(20)), (int)timeRect.y, Settings.getScaleY()*1.375f, false, false, true);

		if(bestTimeVisible){
			Graphics.DrawTexture(bestRect, bestTexture);
			DisplayTime(bestTime, (int)(bestRect.x + bestRect.width + Settings.scaleY(20)), (int)bestRect.y, Settings.getScaleY() *0.95f, false, false, true);
		}

		// Each star's threshold time is drawn centred under that star, 10 scaled units below it.
		DisplayTime(star1Time, (int)(star1Rect.x + star1Rect.width/2), (int)(star1Rect.y + star1Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);
		DisplayTime(star2Time, (int)(star2Rect.x + star2Rect.width/2), (int)(star2Rect.y + star2Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);
		DisplayTime(star3Time, (int)(star3Rect.x + star3Rect.width/2), (int)(star3Rect.y + star3Rect.height + Settings.scaleY(10)), Settings.getScaleY(), false, true, false);
	}

	private Texture2D GetStarTexture(bool full){
		return (full)? starFullTexture : starEmptyTexture;
	}
    #endregion
}
