/*
 * Keeps per-level stars and best times in static arrays saved through PlayerPrefs and
 * PlayerPrefsX, along with first-run, version and Google Play flags. At startup, CheckFirstRun
 * either resets the arrays or loads the saved ones. SaveLevelResult updates the active level's
 * entries, unlocks the next level and saves.
 */
using UnityEngine;

public class UserSettings 
{
	private static int version = 1;

	public static bool FIRST_RUN	= true;	
	public static bool NEW_VERSION	= false;
	public static bool GOOGLE_PLAY	= false;

	private const string STARS_NAME 		= "s4op";
	private const string TIME_NAME 			= "gtieD";
	private const string GOOGLE_PLAY_NAME 	= "GOOGLE_PLAY";
	private const string CAM_NAME			= "CAM";
	private const string VERSION_NAME		= "V_nr";

	/// <summary>
	/// A star value of -1 marks a locked level and 0 an unlocked level with no stars yet; only the
	/// first level starts unlocked.
	/// </summary>
	protected static int[] levelStars = { 0,-1,-1,-1,-1,-1,
		-1,-1,-1,-1,-1,-1,
		-1,-1,-1,-1,-1,-1,
		-1,-1,-1,-1,-1,-1,
		-1,-1,-1,-1,-1,-1,
		-1,-1,-1,-1,-1,-1};

	/// <summary>
	/// A time of 0 means no time has been recorded yet.
	/// </summary>
	protected static float[] levelTime = new float[36];

	public static int GetLevelStar(int id)
	{
		return levelStars[id];
	}

	public static float GetLevelTime(int id)
	{
		return levelTime[id];
	}

	public static void SaveLevelResult(int stars, float time)
	{	
		Debug.Log("SaveLevelResult " + time);
        if (stars > levelStars[Settings.GetActiveLevel()])
        {
			levelStars[Settings.GetActiveLevel()] = stars;
        }

        // Keeps the lower time, and any time replaces an unset 0.
        if (time < levelTime[Settings.GetActiveLevel()] || levelTime[Settings.GetActiveLevel()] == 0.0f)
        {
			levelTime[Settings.GetActiveLevel()] = time;
        }

        if (stars > 0)
        {
            UnlockNextLevel();
        }

        Save();
    }

    private static void UnlockNextLevel()
    {
        // Only levels below index 18 get unlocked. For example, finishing level 3 with stars turns
        // levelStars[4] from -1 to 0, while a level that is already unlocked keeps its stars.
        if (Settings.GetActiveLevel() + 1 >= 18)
        {
            return;
        }
        
        if (GetLevelStar(Settings.GetActiveLevel() + 1) == -1)
        {
            levelStars[Settings.GetActiveLevel() + 1] = 0;
        }
    }

    public static void CheckFirstRun()
    {
    	Debug.Log("levelStars " + levelStars);

    	FIRST_RUN = PlayerPrefsX.GetBool("FIRST_RUN", true);

		// With version at 1 and a stored default of 1, this holds only once version is raised
		// above the saved number.
		if(version > PlayerPrefs.GetInt(VERSION_NAME, 1))
		{
			NEW_VERSION = true;
			PlayerPrefs.SetInt(VERSION_NAME, version);
			Debug.Log("NEW_VERSION: " + version);
		}

		if (FIRST_RUN) 
		{
			// The flag is cleared before Reset, so the next launch loads saved progress instead of
			// wiping it.
			PlayerPrefsX.SetBool ("FIRST_RUN", false);
			Reset();
		} else {
			Load();
		}

		LoadGOOGLE_PLAY();

    	Debug.Log("FIRST_RUN " + FIRST_RUN);
    	Debug.Log("GOOGLE_PLAY " + GOOGLE_PLAY);
    }

 	public static void Load()
    {		
		levelStars = PlayerPrefsX.GetIntArray(STARS_NAME);
		levelTime = PlayerPrefsX.GetFloatArray(TIME_NAME);
    }

    public static void LoadGOOGLE_PLAY()
    {		
		GOOGLE_PLAY = PlayerPrefsX.GetBool(GOOGLE_PLAY_NAME, false);
    }
    
    public static void Save()
	{
		PlayerPrefsX.SetIntArray(STARS_NAME, levelStars);
		PlayerPrefsX.SetFloatArray(TIME_NAME, levelTime); 
		PlayerPrefsX.SetBool(GOOGLE_PLAY_NAME, GOOGLE_PLAY); 
	}

	public static void Reset()
	{
		levelStars = new int[] { 0,-1,-1,-1,-1,-1,
							-1,-1,-1,-1,-1,-1,
							-1,-1,-1,-1,-1,-1,
							-1,-1,-1,-1,-1,-1,
							-1,-1,-1,-1,-1,-1,
							-1,-1,-1,-1,-1,-1};

		levelTime = new float[36];

		Save();
	}

	public static int GetCamType()
    {
        return PlayerPrefs.GetInt(CAM_NAME, 1);
    }
    
    public static void SetCamType(int camType)
    {
    	PlayerPrefs.SetInt(CAM_NAME, camType);
    }
}
