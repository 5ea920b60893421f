/*
 * A full-screen end-of-level overlay, drawn only while the static VISIBLE is set, so other code
 * toggles it through SHOW and HIDE without needing a reference. It draws three stars and a row of
 * buttons. The level menu button loads scene 1, try again only hides the overlay, and next calls
 * GameCore.LoadNextLevel when nextAvailable is true.
 */
using UnityEngine;

public class HUD_END_SCREEN : MonoBehaviour {
	
	private static bool VISIBLE = false;
	
	private bool drawStar1;
	private bool drawStar2;
	private bool drawStar3;
	
	private bool nextAvailable = true;
	
	public Texture2D backTexture;
	public Texture2D starTexture;
	
	public Texture2D levelMenuTexture;
	public Texture2D tryAgainTexture;
	public Texture2D nextTexture;
	
	public static HUD_END_SCREEN INSTANCE;
	
	// Use this for initialization
	void Start () {
		INSTANCE = this;
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	void OnGUI () {
		if (!VISIBLE) {
			return;
		}		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backTexture);
		
		drawStars();
		drawButtons();
	}
	
	private void drawStars()
	{
		// Three 100-pixel slots at centre −150, −50 and +50 span 300 pixels centred on the screen;
		// the buttons below reuse the same x positions.
		GUI.DrawTexture(new Rect(Screen.width/2 - 150, 50, 100, 100), starTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 - 50, 50, 100, 100), starTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 + 50, 50, 100, 100), starTexture);		
	}
	
	private void drawButtons()
	{
		GUI.DrawTexture(new Rect(Screen.width/2 - 150, 350, 100, 100), levelMenuTexture);
		// Each button is a transparent GUI.Button on the same rect as its texture, so the texture
		// serves as the button's face.
		if (GUI.Button(new Rect(Screen.width/2 - 150, 350, 100, 100), string.Empty))
		{
			levelMenu();
		}
		GUI.DrawTexture(new Rect(Screen.width/2 - 50, 350, 100, 100), tryAgainTexture);
		if (GUI.Button(new Rect(Screen.width/2 - 50, 350, 100, 100), string.Empty))
		{
			tryAgain();
		}
		if (nextAvailable)
		{
			GUI.DrawTexture(new Rect(Screen.width/2 + 50, 350, 100, 100), nextTexture);
			if (GUI.Button(new Rect(Screen.width/2 + 50, 350, 100, 100), string.Empty))
			{
				nextLevel();
			}
		}		
	}
	
	private void levelMenu() {
		Application.LoadLevel(1);
	}
	private void tryAgain() {
		VISIBLE = false;
	}
	private void nextLevel() {
		GameCore.LoadNextLevel();
	}
	
	public static void SHOW() {
		VISIBLE = true;
	}
	public static void HIDE() {
		VISIBLE = false;
	}
	public static void SHOW_FALSE() {
		VISIBLE = true;
	}
	
}
