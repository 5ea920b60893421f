using UnityEngine;

public class HUD_Clock : HUD_Label {
	private int xPosition;
	
	public int depth;
	
	public bool visible = true;
	
	// Use this for initialization
	void Start () {
		xPosition = (int)(Screen.width / 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		if (!visible) {
			return;
		}
		GUI.depth = depth;
		// GUI.depth is set before drawing so overlapping GUI layers order by depth. The time is
		// centred at half the screen width, 20 px from the top, at twice getScaleX.
		DisplayTime (LevelClock.GetAvailableTime (), xPosition, 20, Settings.getScaleX () * 2, false, true, false);
	}
}
