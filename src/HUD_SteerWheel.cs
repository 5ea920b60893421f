using UnityEngine;

/// <summary>
/// Steering wheel at the bottom left. GetAngle is the offset of a touch on it from its centre over
/// half its width (-1..1), or 0 with no touch on it.
/// </summary>
public class HUD_SteerWheel : MonoBehaviour {
	public Texture2D backTexture;
	
	private static float angle;
	
	private Rect rect = new Rect(0, 30, 435, 435);
	
	public float marginLeft = 20;
	private float marginBottom = 0;
	
	public bool visible = true;
	
	void Start () {
		angle = 0;
		// Placed as HUD_Accelerate places its box, from the left edge instead of the right.
		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();
		rect.x = rect.x * LevelSettings.getScaleY();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
		rect.y -= rect.height;
		rect.x += marginLeft * LevelSettings.getScaleY();
		rect.y -= marginBottom * LevelSettings.getScaleY();
	}
	
	void OnGUI () {
		angle = 0;
		if (!visible) {
			return;
		}
		GUI.DrawTexture(rect, backTexture);
		// Touch y is flipped because touches start at the bottom-left and GUI rects at the top-left.
		for (int i = 0; i < Input.touchCount; i ++) {
			Touch touch = Input.GetTouch(i);
			if (inRect(touch.position.x, Screen.height - touch.position.y, rect)) {
				angle = (touch.position.x - (rect.x + rect.width / 2)) / (rect.width / 2);
			}
		}
	}
	
	private bool inRect(float px, float py, Rect rec)
	{
		return px < rec.x + rec.width && px > rec.x && py < rec.y + rec.height && py > rec.y;
	}
	
	public static float GetAngle()
	{
		return angle;
	}
}
