/*
 * A level-selection screen drawn through OnGUI while the static VISIBLE is set. Start sets it true
 * again, so each load of a scene holding this component shows the grid. Each grid cell maps to a
 * level index stored in Settings and to a scene build index two higher.
 */
using UnityEngine;

public class HUD_LEVEL_SCREEN : MonoBehaviour {
	
	private static bool VISIBLE = true;
	
	public Texture2D backTexture;
	public Texture2D star1Texture;
	public Texture2D star2Texture;
	public Texture2D star3Texture;
	public Texture2D levelTexture;
	
	public static HUD_LEVEL_SCREEN INSTANCE;
	
	// Use this for initialization
	void Start () {
		INSTANCE = this;
		VISIBLE = true;
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnGUI () {
		if (!VISIBLE) {
			return;
		}		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backTexture);

		drawButtons();
	}

	private void drawButtons()
	{
		// Centres the grid horizontally: 5 × (100 + 10) / 2 = 275, so on a 1920-pixel-wide screen
		// the first column starts at x = 685.
		float BTN_X = Screen.width / 2f - HUD_SETTINGS.LEVELS_IN_LINES * (HUD_SETTINGS.LEVEL_ICON_SIZE + HUD_SETTINGS.LEVELS_MARGIN) / 2f;
		float BTN_Y = HUD_SETTINGS.TOP_MARGIN;

		// 3 rows × 5 columns gives 15 buttons. Tapping one hides this screen and plays its level.
		for (int i = 0; i < HUD_SETTINGS.LINES_ON_PAGE; i ++) {
			for (int j = 0; j < HUD_SETTINGS.LEVELS_IN_LINES; j ++) {
				GUI.DrawTexture(new Rect(BTN_X + j * (HUD_SETTINGS.LEVEL_ICON_SIZE + HUD_SETTINGS.LEVELS_MARGIN), BTN_Y + i * (HUD_SETTINGS.LEVEL_ICON_SIZE + HUD_SETTINGS.LEVELS_MARGIN), HUD_SETTINGS.LEVEL_ICON_SIZE, HUD_SETTINGS.LEVEL_ICON_SIZE), levelTexture);
				if (GUI.Button(new Rect(BTN_X + j * (HUD_SETTINGS.LEVEL_ICON_SIZE + HUD_SETTINGS.LEVELS_MARGIN), BTN_Y + i * (HUD_SETTINGS.LEVEL_ICON_SIZE + HUD_SETTINGS.LEVELS_MARGIN), HUD_SETTINGS.LEVEL_ICON_SIZE, HUD_SETTINGS.LEVEL_ICON_SIZE), string.Empty)) {
					HIDE();
					// Row 2, column 3 gives level 2 × 5 + 3 = 13, which loads scene 15.
					// LEVELS_IN_LINES is a float, so it is cast to int here.
					Settings.SetActiveLevel(i * (int)HUD_SETTINGS.LEVELS_IN_LINES + j);
					Application.LoadLevel(Settings.GetActiveLevel() + 2);
				}
			}
		}
	}
	
	private void tryAgain() {
		VISIBLE = false;
	}
	private void nextLevel() {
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
