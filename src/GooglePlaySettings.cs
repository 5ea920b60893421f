/*
 * Holds the Google Play IDs that GooglePlay inherits: one leaderboard ID per level index and one
 * string per achievement. An empty string marks a board or achievement that is not sent.
 * UnlockAchievement, ReportScore and ShowLevelLeaderboard check for it before reporting, or fall
 * back to the full leaderboard list.
 */
using UnityEngine;

public class GooglePlaySettings : MonoBehaviour 
{
	public static void Change()
	{
	}
	/// <summary>
	/// Indexed by the active level. It has 36 entries: indices 0 to 17 hold IDs and 18 to 35 are
	/// empty. So level 20 submits no score, and ShowLevelLeaderboard opens the full list for it.
	/// </summary>
	public static string[] LeaderboardName = new string[] 
	{"YOUR_LEADERBOARD_ID_1"
	,"YOUR_LEADERBOARD_ID_2"
	,"YOUR_LEADERBOARD_ID_3"
	,"YOUR_LEADERBOARD_ID_4"
	,"YOUR_LEADERBOARD_ID_5"
	,"YOUR_LEADERBOARD_ID_6"
	,"YOUR_LEADERBOARD_ID_7"
	,"YOUR_LEADERBOARD_ID_8"
	,"YOUR_LEADERBOARD_ID_9"
	,"YOUR_LEADERBOARD_ID_10"
	,"YOUR_LEADERBOARD_ID_11"
	,"YOUR_LEADERBOARD_ID_12"
	,"YOUR_LEADERBOARD_ID_13"
	,"YOUR_LEADERBOARD_ID_14"
	,"YOUR_LEADERBOARD_ID_15"
	,"YOUR_LEADERBOARD_ID_16"
	,"YOUR_LEADERBOARD_ID_17"
	,"YOUR_LEADERBOARD_ID_18"
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty
	,string.Empty};
	
	/// <summary>
	/// UnlockLevelAchievement unlocks these at 5, 10, 15 and TOTAL_LEVELS finished levels;
	/// UnlockAchievement skips the empty 15 entry.
	/// </summary>
	public static string ACH_5_DAYTIME_LEVELS_COMPLETED = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_10_DAYTIME_LEVELS_COMPLETED = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_15_DAYTIME_LEVELS_COMPLETED = string.Empty;
	public static string ACH_ALL_DAYTIME_LEVELS_COMPLETED = "YOUR_ACHIEVEMENT_ID_3";
	
	public static string ACH_5_NIGHTTIME_LEVELS_COMPLETED = string.Empty;
	public static string ACH_10_NIGHTTIME_LEVELS_COMPLETED = string.Empty;
	public static string ACH_20_NIGHTTIME_LEVELS_COMPLETED = string.Empty;
	public static string ACH_ALL_NIGHTTIME_LEVELS_COMPLETED = string.Empty;
	
	public static string ACH_PERFECT_DAYTIME_DRIVER = string.Empty;
	public static string ACH_PERFECT_NIGHTTIME_DRIVER = string.Empty;
	public static string ACH_PERFECT_DRIVER = string.Empty;
		
	/// <summary>
	/// Each tier group below is advanced together by one GooglePlay method with a step of 1: the
	/// farmer tiers by IncrementRunAppAchievement and the best time tiers by
	/// IncrementNewRecordAchievement.
	/// </summary>
	public static string ACH_ROOKIE_FARMER = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_AVERAGE_FARMER = "YOUR_ACHIEVEMENT_ID_5";
	public static string ACH_PROFESSIONAL_FARMER = "YOUR_ACHIEVEMENT_ID_6";

	public static string ACH_BRONZE_BEST_TIME_BEATER = "YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_SILVER_BEST_TIME_BEATER = "YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_GOLD_BEST_TIME_BEATER = "YOUR_ACHIEVEMENT_ID_9";

	/// <summary>
	/// The star collector tiers advance only on three-star finishes; the persistent driver tiers
	/// advance on every finished level.
	/// </summary>
	public static string ACH_BRONZE_STAR_COLLECTOR = "YOUR_ACHIEVEMENT_ID_10";
	public static string ACH_SILVER_STAR_COLLECTOR = "YOUR_ACHIEVEMENT_ID_11";
	public static string ACH_GOLD_STAR_COLLECTOR = "YOUR_ACHIEVEMENT_ID_12";

	public static string ACH_BRONZE_PERSISTENT_DRIVER = "YOUR_ACHIEVEMENT_ID_13";
	public static string ACH_SILVER_PERSISTENT_DRIVER = "YOUR_ACHIEVEMENT_ID_14";
	public static string ACH_GOLD_PERSISTENT_DRIVER = "YOUR_ACHIEVEMENT_ID_15";
	
	/// <summary>
	/// The tractor ace IDs are unlocked outright, not incremented, at streaks of 3, 5 and 10
	/// finished levels.
	/// </summary>
	public static string ACH_BRONZE_TRACTOR_ACE = "YOUR_ACHIEVEMENT_ID_16";
	public static string ACH_SILVER_TRACTOR_ACE = "YOUR_ACHIEVEMENT_ID_17";
	public static string ACH_GOLD_TRACTOR_ACE = "YOUR_ACHIEVEMENT_ID_18";
	
	/// <summary>
	/// The crash tiers advance on each failed level, and a failed level also ends the tractor ace
	/// streak.
	/// </summary>
	public static string ACH_25_TRACTORS_CRASHED = "YOUR_ACHIEVEMENT_ID_19";
	public static string ACH_50_TRACTORS_CRASHED = "YOUR_ACHIEVEMENT_ID_20";
	public static string ACH_100_TRACTORS_CRASHED = "YOUR_ACHIEVEMENT_ID_21";
	public static string ACH_250_TRACTORS_CRASHED = "YOUR_ACHIEVEMENT_ID_22";
	public static string ACH_500_TRACTORS_CRASHED = "YOUR_ACHIEVEMENT_ID_23";
	
	
	void Start () {		
	}
	void Update () {		
	}
}
