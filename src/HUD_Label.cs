using UnityEngine;

/// <summary>
/// Base of the screens that write a time as text (m:ss, or m:ss.hh with hundredths).
/// </summary>
public class HUD_Label : MonoBehaviour {
	private const float FONT_SIZE = 40;
	
	protected void DisplayTime(float time, int x, int y, float scale, bool unused, bool centre, bool hundredths) {
		GUIStyle style = new GUIStyle();
		style.fontSize = (int)(FONT_SIZE * scale);
		string text = ((int)time / 60) + ":" + ((int)time % 60).ToString("00");
		if (hundredths) {
			text += "." + ((int)(time * 100) % 100).ToString("00");
		}
		float width = style.fontSize * 8;
		if (centre) {
			style.alignment = TextAnchor.UpperCenter;
		}
		GUI.Label(new Rect(centre ? x - width / 2 : x, y, width, style.fontSize * 2), text, style);
	}
}
