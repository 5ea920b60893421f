/*
 * Draws a touch pedal near the bottom-right corner and turns holding it into a throttle value.
 * OnGUI sets accelerate to 1 while any touch is inside the rect, and starts the level clock.
 * Update then moves the static power by 5 per frame toward 100 or 0, so a full press takes 20
 * frames. GetPower returns the value as 0 to 1.
 */
using UnityEngine;

public class HUD_Accelerate : MonoBehaviour {
	public Texture2D backTexture;
	
	private static float power;
	
	private Rect rect = new Rect(0, 30, 217, 435);
	
	public float marginRight = 20;
	private float marginBottom = 0;
	
	public bool visible = true;
	
	private float accelerate;
	
	private const float accelerateSpeed = 5;
	
	// Use this for initialization
	void Start () {		
		power = 0;
		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();
		// rect.x and rect.y start as offsets from the right and bottom edges. At scale 1 on
		// 1920×1080, x becomes 1920−217−20 = 1683 and y becomes 1080−30−435 = 615.
		rect.x = Screen.width - rect.x * LevelSettings.getScaleY();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
		rect.x -= rect.width;
		rect.y -= rect.height;
		rect.x -= marginRight * LevelSettings.getScaleY();
		rect.y -= marginBottom * LevelSettings.getScaleY();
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
		accelerate = 0;
		int activeTouches = Input.touchCount;
		for (int i = 0; i < activeTouches; i ++) {
			Touch touch = Input.GetTouch(i);
			// Touch y counts from the bottom of the screen and GUI y from the top, so y is flipped
			// before the hit test.
			if (inRect(touch.position.x, Screen.height - touch.position.y, new Rect(rect.x, rect.y, rect.width, rect.height))) {
				accelerate = 1;
				LevelCore.StartClock();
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
