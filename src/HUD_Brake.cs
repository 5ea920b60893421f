/*
 * Works the same way as HUD_Accelerate, but for braking. OnGUI flags a touch inside the rect,
 * Update ramps the static power by 5 per frame within 0 to 100, and GetPower returns it as 0 to 1.
 * Unlike the accelerator, it does not start the level clock.
 */
using UnityEngine;

public class HUD_Brake : MonoBehaviour {
	public Texture2D backTexture;
	
	private static float power;
	
	private Rect rect = new Rect(277, 30, 308, 217);
	
	public float marginRight = 20;
	private float marginBottom = 0;
	
	public bool visible = true;
	
	private float accelerate;
	
	private const float accelerateSpeed = 5;
	
	// Use this for initialization
	void Start () {		
		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();
		// The 277 offset from the right edge places this pedal left of the accelerator. At scale 1
		// on 1920×1080, the rect lands at x = 1920−277−308−20 = 1315 and y = 1080−30−217 = 833.
		rect.x = Screen.width - rect.x * LevelSettings.getScaleY();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
		rect.x -= rect.width;
		rect.y -= rect.height;
		rect.x -= marginRight;
		rect.y -= marginBottom;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (accelerate > 0) {
			power += accelerateSpeed;
		} else {
			power -= accelerateSpeed;
		}
		if (power > 100) {
			power = 100;
		}
		if (power < 0) {
			power = 0;
		}
	}
	
	void OnGUI () {
		if (!visible) {
			return;
		}
		DrawTextures();
		DrawButton();
	}
	
	void DrawTextures()
	{			
		GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width, rect.height), backTexture);		
	}
	
	void DrawButton() {	
		// Cleared on each GUI event and set again only while a touch is inside, so lifting the
		// finger lets power fall.
		accelerate = 0;
		int activeTouches = Input.touchCount;
		for (int i = 0; i < activeTouches; i ++) {
			Touch touch = Input.GetTouch(i);
			if (inRect(touch.position.x, Screen.height - touch.position.y, new Rect(rect.x, rect.y, rect.width, rect.height))) {
				accelerate = 1;
			}
		}
	}

	private bool inRect(float px, float py, Rect rec)
	{
		if (px < rec.x + rec.width && px > rec.x && py < rec.y + rec.height && py > rec.y) 
		{
			return true;
		}
		return false;
	}	

	public static float GetPower()
	{
		return power/100;
	}
}
