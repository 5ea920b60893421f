/*
 * Connects game events to Google Play Games: sign-in, score submission, achievement unlocks and
 * increments, and opening the leaderboard and achievement screens. Because it inherits
 * GooglePlaySettings, every method can use the leaderboard array and achievement ID fields by
 * their bare names. InitGooglePlay takes the silent connect path, while InitGooglePlayAndShow
 * signs in through Unity's Social API and then opens a screen. Most public methods return at once
 * when not running on Android. Authenticate_User and withoutCrash are static state shared by all
 * callers.
 */
using UnityEngine;


public class GooglePlay : GooglePlaySettings {
	public static bool showAchievements;
	/// <summary>
	/// Counts levels finished in a row since the last failed level. IncrementEndLevelAchievement
	/// raises it and IncrementFailedLevelAchievement sets it back to 0. As a static field it starts
	/// at 0 each time the app starts.
	/// </summary>
	public static int withoutCrash = 0;
	/// <summary>
	/// Set true once a connection or sign-in succeeds, and false by SignOut.
	/// </summary>
	public static bool Authenticate_User = false;
	public static void InitGooglePlay() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		Change ();
		// The listener is registered before the state check, so a connection that completes later
		// still sets Authenticate_User.
		Singletone<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			Authenticate_User = true;
		} else {
			InitGooglePlayWighoutShow();
		}
	}
	public static void InitGooglePlayWighoutShow() {
		// Reconnects only while the player has Google Play turned on; SignOut clears this flag.
		if (UserSettings.GOOGLE_PLAY) {
			Singletone<GooglePlayConnection>.instance.connect();
		}
	}
	public static void OnPlayerDisconnected() {
		SignOut();
	}
	public static void OnPlayerConnected() {
		Authenticate_User = true;
	}
	public static void InitGooglePlayAndShow(bool achiev = false, bool all = false) {
		showAchievements = achiev;
		Debug.Log ("InitGooglePlayAndShow " + showAchievements);
		// This callback runs once sign-in finishes; a cancelled or failed sign-in shows nothing. achiev
		// wins over all, and with neither flag set the current level's board is shown.
		Social.localUser.Authenticate ((bool success) => {
			if (!success) return;
			Authenticate_User = true;
			if (achiev) {
				ShowAchievement();
			} else if (all) {
				Social.ShowLeaderboardUI();
			} else {
				ShowLevelLeaderboard ();
			}
		});
	}
	private static void SignOut() {
		Singletone<GooglePlayConnection>.instance.disconnect();
		Authenticate_User = false;
		// Clearing and saving GOOGLE_PLAY keeps InitGooglePlayWighoutShow from reconnecting on
		// later launches.
		UserSettings.GOOGLE_PLAY = false;
		UserSettings.Save ();
	}
	public static void ReportScore(long time) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		// Levels whose leaderboard ID is empty are skipped; in the settings array, indices 18 to
		// 35 are empty. The long time is narrowed to an int before sending.
		if (LeaderboardName [Settings.GetActiveLevel ()] == string.Empty) {
			return;
		}
		Singletone<GooglePlayManager>.instance.submitScoreById (LeaderboardName [Settings.GetActiveLevel ()], (int)time);
	}
	public static void UnlockLevelAchievement() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		// A level counts as finished once it has at least one star.
		int finished = 0;
		for (int i = 0; i < HUD_SETTINGS.TOTAL_LEVELS; i++) {
			if (UserSettings.GetLevelStar(i) > 0) {
				finished++;
			}
		}
		// Each threshold is checked separately, so one call can unlock several: 12 finished levels
		// reports the 5 and 10 achievements. With TOTAL_LEVELS at 15, reaching 15 meets both the
		// 15 and the all-levels checks, and since the 15 ID is empty only the all-levels one is
		// sent. Every call reports every threshold reached so far again.
		if (finished >= 5) {
			UnlockAchievement(ACH_5_DAYTIME_LEVELS_COMPLETED);
		}
		if (finished >= 10) {
			UnlockAchievement(ACH_10_DAYTIME_LEVELS_COMPLETED);
		}
		if (finished >= 15) {
			UnlockAchievement(ACH_15_DAYTIME_LEVELS_COMPLETED);
		}
		if (finished >= HUD_SETTINGS.TOTAL_LEVELS) {
			UnlockAchievement(ACH_ALL_DAYTIME_LEVELS_COMPLETED);
		}
	}
	/// <summary>
	/// An empty ID means the achievement is not set up on the service, so nothing is sent.
	/// </summary>
	private static void UnlockAchievement(string id) {
		if (id == string.Empty) {
			return;
		}
		Singletone<GooglePlayManager>.instance.reportAchievementById(id);
	}
	public static void IncrementEndLevelAchievement(int star) {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		// Only three-star finishes advance the star collector tiers, while every finished level
		// advances the persistent driver tiers. All tiers of a set get the same step of 1.
		if (star == 3)
		{
			Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_BRONZE_STAR_COLLECTOR, 1);
			Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_SILVER_STAR_COLLECTOR, 1);
			Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_GOLD_STAR_COLLECTOR, 1);
		}
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_BRONZE_PERSISTENT_DRIVER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_SILVER_PERSISTENT_DRIVER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_GOLD_PERSISTENT_DRIVER, 1);

		withoutCrash++;
		// The equality checks make each tier fire once per streak: a streak of 10 unlocks bronze
		// at 3, silver at 5 and gold at 10. Later wins send nothing more until a failed level
		// resets the count.
		if (withoutCrash == 3)
		{
			UnlockAchievement(ACH_BRONZE_TRACTOR_ACE);
		}
		if (withoutCrash == 5)
		{
			UnlockAchievement(ACH_SILVER_TRACTOR_ACE);
		}
		if (withoutCrash == 10)
		{
			UnlockAchievement(ACH_GOLD_TRACTOR_ACE);
		}
	}
	public static void IncrementFailedLevelAchievement()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		withoutCrash = 0;
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_25_TRACTORS_CRASHED, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_50_TRACTORS_CRASHED, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_100_TRACTORS_CRASHED, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_250_TRACTORS_CRASHED, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_500_TRACTORS_CRASHED, 1);

	}
	public static void IncrementRunAppAchievement()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_ROOKIE_FARMER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_AVERAGE_FARMER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_PROFESSIONAL_FARMER, 1);
	}
	public static void IncrementNewRecordAchievement()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_BRONZE_BEST_TIME_BEATER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_SILVER_BEST_TIME_BEATER, 1);
		Singletone<GooglePlayManager>.instance.incrementAchievementById(ACH_GOLD_BEST_TIME_BEATER, 1);
	}
	public static void UnlockAllStarsAchievement() {
	}
	public static void UnlockAllDayStarsAchievement() {
	}
	public static void UnlockAllNightStarsAchievement() {
	}
	public static void ShowLeaderboard() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		Singletone<GooglePlayManager>.instance.showLeaderBoardsUI();
	}
	public static void ShowLevelLeaderboard() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		// A negative active level means no level is selected, so the full leaderboard list is
		// shown instead of indexing the array.
		if (Settings.GetActiveLevel () < 0) {
			ShowLeaderboard();
			return;
		}
		// A level whose ID is empty also falls back to the list of all boards.
		if (LeaderboardName [Settings.GetActiveLevel ()] == string.Empty) {
			ShowLeaderboard();
		}
		else {
			Singletone<GooglePlayManager>.instance.showLeaderBoardsUI(LeaderboardName [Settings.GetActiveLevel ()]);
		}
	}
	public static void ShowAchievement() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		Singletone<GooglePlayManager>.instance.showAchivmentsUI();
	}
}
