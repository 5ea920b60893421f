using UnityEngine;

/// <summary>
/// Level grid layout in unscaled GUI pixels. 5 per line × 3 lines gives the 15 cells of
/// TOTAL_LEVELS.
/// </summary>
public class HUD_SETTINGS : MonoBehaviour {

	public static float TOTAL_LEVELS = 15;
	public static float LEVELS_IN_LINES = 5;
	public static float LINES_ON_PAGE = 3;
	public static float LEVEL_ICON_SIZE = 100;
	public static float LEVELS_MARGIN = 10;
	public static float TOP_MARGIN = 100;

	public int depth;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
