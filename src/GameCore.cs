using UnityEngine;

/// <summary>
/// The core prefab, kept across scene loads: loads the progress and signs in at launch, and holds
/// each level's star times.
/// </summary>
public class GameCore : MonoBehaviour {
	public static bool firstDisplay = true;
	
	// Seconds for one, two and three stars (one star the slowest), a row for each level.
	private static int[,] starTimes = {
		{ 90, 70, 55 },
		{ 95, 74, 58 },
		{ 100, 78, 61 },
		{ 105, 82, 64 },
		{ 110, 86, 67 },
		{ 115, 90, 70 },
		{ 120, 94, 73 },
		{ 125, 98, 76 },
		{ 130, 102, 79 },
		{ 135, 106, 82 },
		{ 140, 110, 85 },
		{ 145, 114, 88 },
		{ 150, 118, 91 },
		{ 155, 122, 94 },
		{ 160, 126, 97 }
	};
	
	void Start () {
		firstDisplay = false;
		DontDestroyOnLoad(gameObject);
		UserSettings.CheckFirstRun();
		GooglePlay.InitGooglePlay();
		GooglePlay.IncrementRunAppAchievement();
	}
	
	public static int GetLevelStarTime(int star) {
		return starTimes[Settings.GetActiveLevel(), star - 1];
	}
	
	public static int GetUserStars(float time) {
		for (int star = 3; star > 0; star --) {
			if (time <= GetLevelStarTime(star)) {
				return star;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// True when the level has no saved time yet (0) or the time beats it.
	/// </summary>
	public static bool CheckUserBestTime(float time) {
		float best = UserSettings.GetLevelTime(Settings.GetActiveLevel());
		return best == 0 || time < best;
	}
	
	/// <summary>
	/// Makes the next level active and loads its scene; after the last level, the level screen.
	/// </summary>
	public static void LoadNextLevel() {
		int next = Settings.GetActiveLevel() + 1;
		if (next >= HUD_SETTINGS.TOTAL_LEVELS) {
			Application.LoadLevel(1);
			return;
		}
		Settings.SetActiveLevel(next);
		Application.LoadLevel(next + 2);
	}
}
