/*
 * Holds the start screen's textures and works out their rects from the screen size, centering the
 * caption and start button in the area above a bottom banner strip.
 */
using UnityEngine;

public class HUD_StartScreen_Settings : MonoBehaviour 
{
    public Texture2D backgroundTexture;
    protected Rect backgroundTextureRect;

    public Texture2D captionTexture;
    protected Rect captionRect;

    public Texture2D startTexture;
    protected Rect startRect;

    public bool visible = true;
	private float bannerSize = 50.0f;

    protected void CalculateRects()
    {
        backgroundTextureRect.width = Screen.width;
        backgroundTextureRect.height = Screen.height;

        captionRect = new Rect(0f, 0f, Settings.scaleY(1237.5f), Settings.scaleY(442.5f));
        startRect = new Rect(0f, 0f, Settings.scaleY(510), Settings.scaleY(154));

		float height = Screen.height - bannerSize;
		// The frame is 70% of the caption height plus the button height. For example, on a
		// 1050-high screen with a 400 caption and a 150 button, the frame is 430, y is 285 and the
		// button's top is at 565, so it overlaps the caption's lower part.
		float frameHeight = captionRect.height*0.7f + startRect.height;
		float width = Screen.width / 2f;
		float y = height / 2f - frameHeight / 2f;

        captionRect.x = width - captionRect.width / 2f;
        startRect.x = width - startRect.width / 2f;
        
		captionRect.y = y;
		startRect.y = y + frameHeight - startRect.height;
	}
}
