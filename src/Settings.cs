/*
 * Holds global settings as statics: quality flags stored in player prefs, screen scaling from a
 * 1920×1200 reference, the active level number, and ad unit IDs.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	private const float orginalWidth = 1920.0f;
	private const float orginalHeight = 1200.0f;
	
	public static bool LOW_QUALITY = false;
	
	public static float SCALE_X = 1.0f;
	public static float SCALE_Y = 1.0f;
	
	/// <summary>
	/// Stays -1 until SetActiveLevel is called.
	/// </summary>
	private static int ACTIVE_LEVEL = -1;
	
	/// <summary>
	/// Defaults to true when nothing is stored; false once setLowQuailtyA has run, after which the
	/// slow-frame prompt no longer appears.
	/// </summary>
	public static bool LOW_QUALITY_A = true;
	
	public const bool JET_SKI = false;             // Set true for Jet Ski
        public const bool HOVERCRAFT = false;          // Set true for Hovercraft


	//konfiguracny subor uklady na game objects
	public static void init(){
		if(PlayerPrefsX.GetBool("LOW_QUALITY_A", true))
		{
			Settings.LOW_QUALITY_A = true;
		}else{
			Settings.LOW_QUALITY_A = false;
		}
		
		// Only switches LOW_QUALITY on; a stored false leaves the current static value untouched.
		if(PlayerPrefsX.GetBool("LOW_QUALITY", false))
		{
			Settings.LOW_QUALITY = true;
		}
		
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	
	private const string TRUCK_NORVODEX_INTERSTISIALS_AD_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private const string TRUCK_NORVODEX_BANNER_AD_ID = "YOUR_BANNER_AD_UNIT_ID";
	
	//aktualne ADs
    public static string getInterAdId()
	{
		return Settings.TRUCK_NORVODEX_INTERSTISIALS_AD_ID;
    }
	
	public static string getBannerAdId()
	{
		return Settings.TRUCK_NORVODEX_BANNER_AD_ID;
    }
	
	//odstranenie vsetky skine pre button objekty
	public static void hideButtons()
	{
		// Clears the background image of all four button states on the current GUI skin, so
		// buttons draw without one.
		GUI.skin.button.normal.background = null;
        GUI.skin.button.focused.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;
	}
	
	public static void setLowQuailtyA()
	{
		PlayerPrefsX.SetBool("LOW_QUALITY_A", false);
		Settings.LOW_QUALITY_A = false;
	}
	
	public static void setLowQuailty()
	{
		PlayerPrefsX.SetBool("LOW_QUALITY", true);
		Settings.LOW_QUALITY = true;
	}

	
	//FUNKCIE PRE SIRKU OBRAZOVKY
	public static float getScaleX(){
            return Screen.width / orginalWidth;
	}
	
	public static float getScaleY(){
		return Screen.height / orginalHeight;
	}
	
	
	/// <summary>
	/// Scales a value laid out for 1920 width: at 960 pixels wide, scaleX(100) returns 50.
	/// </summary>
	public static float scaleX(float val){
		return val * Settings.getScaleX();
	}
	
	public static float scaleY(float val){
		return val * Settings.getScaleY();
	}
	
	
	public static void SetActiveLevel(int level){
            Settings.ACTIVE_LEVEL = level;
	}
	
	public static int GetActiveLevel(){
            return Settings.ACTIVE_LEVEL;
	}
}
