/*
 * While visible, each GUI pass draws a full-screen overlay and a caption; Show and Hide only set
 * that flag.
 */
using UnityEngine;

/// <summary>
/// The pause screen: an overlay and a caption, drawn while visible.
/// </summary>
public class HUD_Pause : MonoBehaviour {
	public Texture2D overlayTexture;
	public Texture2D captionTexture;
	
	public int depth;
	
	public bool visible = false;
	
	void OnGUI () {
		if (!visible) {
			return;
		}
		GUI.depth = depth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
		// Both sides use Settings.scaleY, keeping the caption's aspect ratio; it is centred across
		// and 64 scaled units down.
		float width = Settings.scaleY(captionTexture.width);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2, Settings.scaleY(64), width, Settings.scaleY(captionTexture.height)), captionTexture);
	}
	
	public void Show() {
		visible = true;
	}
	
	public void Hide() {
		visible = false;
	}
}
