using UnityEngine;

/// <summary>
/// The menu button at the top right, left of the camera switch. A press shows the pause screen,
/// or hides it when it is shown.
/// </summary>
public class HUD_SettingsMenu : MonoBehaviour {
	public Texture2D backTexture;
	
	private Rect rect = new Rect(272, 41, 174, 174);
	
	public bool visible = true;
	
	private int fingerId = -1;
	
	void Start () {
		// x and y hold offsets from the right and top edges, scaled by getScaleY.
		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();
		rect.x = Screen.width - rect.x * LevelSettings.getScaleY() - rect.width;
		rect.y *= LevelSettings.getScaleY();
	}
	
	void OnGUI () {
		if (!visible) {
			return;
		}
		GUI.DrawTexture(rect, backTexture);
		if (Application.platform == RuntimePlatform.Android) {
			int fingers = Input.touchCount;
			for (int i = 0; i < fingers; i++) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Ended && fingerId == touch.fingerId) {
					fingerId = -1;
				}
			}
			for (int i = 0; i < fingers; i++) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && fingerId == -1 && inRect(touch.position.x, Screen.height - touch.position.y, rect)) {
					fingerId = touch.fingerId;
					Press();
					break;
				}
			}
		} else if (GUI.Button(rect, string.Empty)) {
			Press();
		}
	}
	
	private void Press() {
		SoundClass.PlayClick();
		LevelCore.ShowPause();
	}
	
	private bool inRect(float px, float py, Rect rec)
	{
		return px < rec.x + rec.width && px > rec.x && py < rec.y + rec.height && py > rec.y;
	}
}
