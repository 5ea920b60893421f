/*
 * Checks game rules through direct static calls more than through input: saved stars and times,
 * star limits, ad timing, the level clock and Google Play reporting. Result sets the active level
 * and saves a result for it, the same path the end of a level takes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	static void Result(int level, int stars, float time)
	{
		Settings.SetActiveLevel(level);
		UserSettings.SaveLevelResult(stars, time);
	}

	[Fact]
	public void UserSettings_FirstRunBestsApartZeroTimeUnlockStopAndSaveLoad()
	{
		// On a fresh prefs file, the check reports a first run, stores "0" and opens level 0 with
		// 0 stars, leaving the rest at -1.
		UserSettings.CheckFirstRun();
		Assert.True(UserSettings.FIRST_RUN);
		Assert.Equal("0", Pref("FIRST_RUN"));
		Assert.StartsWith("0,-1,-1,", Pref("s4op"));
		// Bests are kept apart: after 2 stars/60 s, 3/70 s and 1/50 s, level 2 holds 3 stars and
		// 50 s.
		Result(2, 2, 60);
		Assert.Equal(60, UserSettings.GetLevelTime(2));
		Result(2, 3, 70);
		Result(2, 1, 50);
		Assert.Equal(3, UserSettings.GetLevelStar(2));
		Assert.Equal(50, UserSettings.GetLevelTime(2));
		// A result of at least one star opens the next level at 0. Level 5 with 0 stars leaves 6
		// at -1, and 17 opens no level 18.
		Assert.Equal(0, UserSettings.GetLevelStar(3));
		Result(3, 2, 40);
		Result(2, 3, 45);
		Assert.Equal(2, UserSettings.GetLevelStar(3));
		Result(5, 0, 95);
		Assert.Equal(-1, UserSettings.GetLevelStar(6));
		Assert.Equal(95, UserSettings.GetLevelTime(5));
		Result(16, 1, 80);
		Assert.Equal(0, UserSettings.GetLevelStar(17));
		Result(17, 1, 80);
		Assert.Equal(-1, UserSettings.GetLevelStar(18));
		// After a relaunch, the same values load back from prefs; level 2's time is the later 45
		// s.
		Launch();
		UserSettings.CheckFirstRun();
		Assert.False(UserSettings.FIRST_RUN);
		Assert.Equal(new[] { 0, -1, 3, 2, 0, 0, -1 }, Enumerable.Range(0, 7).Select(UserSettings.GetLevelStar));
		Assert.Equal(new[] { 0, 0, 45, 40f }, Enumerable.Range(0, 4).Select(UserSettings.GetLevelTime));
	}

	[Fact]
	public void GameCore_StarsAtEachBoundaryBestTimeNextAndLastLevel()
	{
		Engine.SceneLoader = null;
		Engine.Start(5);
		Settings.SetActiveLevel(0);
		// Level 0 gives 3 stars up to 55 s, 2 up to 70 and 1 up to 90, limits included; level 14's
		// limits are 97 and 160.
		Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { 55, 55.01f, 70, 70.01f, 90, 90.01f }.Select(GameCore.GetUserStars));
		Settings.SetActiveLevel(14);
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { 97, 97.01f, 160, 160.01f }.Select(GameCore.GetUserStars));
		Assert.True(GameCore.CheckUserBestTime(150));
		UserSettings.SaveLevelResult(1, 150);
		// Only a time below the saved one counts as a new best, so 150 against a saved 150 does
		// not.
		Assert.True(GameCore.CheckUserBestTime(149.9f));
		Assert.False(GameCore.CheckUserBestTime(150));
		// From level 14, the last level, LoadNextLevel keeps the level and opens scene 1; from 13
		// it goes to 14 in scene 16.
		GameCore.LoadNextLevel();
		Run("frames 1");
		Assert.Equal(14, Settings.GetActiveLevel());
		Settings.SetActiveLevel(13);
		GameCore.LoadNextLevel();
		Run("frames 1");
		Assert.Equal(14, Settings.GetActiveLevel());
		Assert.Equal(new[] { "[scene] 1", "[scene] 16" }, lines.Where(l => l.StartsWith("[scene]")).Skip(2));
	}

	[Theory]
	[InlineData(119, 1f, 250f, "MEDIUM_RECTANGLE MiddleCenter")]
	[InlineData(120, 0.75f, 187.5f, "MEDIUM_RECTANGLE MiddleCenter")]
	[InlineData(160, 1f, 250f, "MEDIUM_RECTANGLE MiddleCenter")]
	[InlineData(240, 1.5f, 375f, "MEDIUM_RECTANGLE MiddleCenter")]
	[InlineData(320, 2f, 500f, "MEDIUM_RECTANGLE MiddleCenter")]
	[InlineData(400, 3f, 180f, "BANNER LowerCenter")]
	public void Advertisement_DensityToDpiAndBigRectangleOnlyWhenItFits(int dpi, float scale, float height, string banner)
	{
		Engine.Android = true;
		Engine.Dpi = dpi;
		Run("frames 2");
		// The scale is dpi / 160, except that 119 gives 1. The medium rectangle's height is 250 ×
		// scale, as in 250 × 0.75 = 187.5 at 120 dpi. At scale 3 it would be 750, and the small
		// banner is used instead.
		Assert.Equal(scale, Advertisement.DPI);
		Assert.Equal(height, Advertisement.AD_HEIGHT);
		Advertisement.ShowBanner1();
		Assert.Equal("[ads] create banner " + banner, lines.Last());
	}

	[Fact]
	public void Advertisement_EveryFifthCallAndHideWhileLoadingWaitsForLoad()
	{
		Engine.Android = true;
		Run("frames 3");
		const string show = "[ads] show interstitial";
		// Calls are counted: the fifth shows an interstitial. The next five show nothing before a
		// frame has run; after one, five more show the second.
		for (int i = 0; i < 4; i++) Advertisement.showAdAfterClick();
		Assert.Equal(0, Count(show));
		Advertisement.showAdAfterClick();
		Assert.Equal(1, Count(show));
		for (int i = 0; i < 5; i++) Advertisement.showAdAfterClick();
		Assert.Equal(1, Count(show));
		Run("frames 1");
		for (int i = 0; i < 5; i++) Advertisement.showAdAfterClick();
		Assert.Equal(2, Count(show));
		// A banner asked for while offline is still loading after a frame, and the hides called
		// while it loads are not logged.
		AndroidAdMobController.offline = true;
		Advertisement.ShowBanner1();
		Run("frames 1");
		AndroidAdMobController.offline = false;
		Advertisement.HideBanner1();
		Advertisement.ShowBanner1();
		Advertisement.HideBanner1();
		Advertisement.ShowBanner2();
		Advertisement.HideBanner2();
		Assert.DoesNotContain(lines, l => l.StartsWith("[ads] hide"));
		// After the next frame, the held hides come out in order, and then the medium rectangle is
		// shown again.
		Run("frames 1");
		Advertisement.ShowBanner1();
		Assert.Equal(new[] { "[ads] hide banner MEDIUM_RECTANGLE MiddleCenter", "[ads] hide banner BANNER LowerCenter", "[ads] show banner MEDIUM_RECTANGLE MiddleCenter" },
			lines.Where(l => l.StartsWith("[ads] hide") || l.StartsWith("[ads] show banner")));
	}

	[Fact]
	public void LevelClock_PausesAndTimesOutOnce()
	{
		Level();
		// A pause and return before driving leave the clock at 0; 10 frames of throttle make 0.2
		// s, and a pause holds it there.
		LevelCore.Pause();
		LevelCore.Return();
		Run("frames 10");
		Assert.Equal(0, LevelClock.GetTime());
		Run("axis Vertical 1", "frames 10");
		LevelCore.Pause();
		Run("frames 10");
		Assert.Equal(0.2f, LevelClock.GetTime(), 3);
		LevelCore.Return();
		// 95 one-second frames use up the time left, and returning afterwards brings no second
		// time-out crash sound.
		Run("fps 1", "frames 95");
		Assert.Equal(0, LevelClock.GetAvailableTime());
		LevelCore.Return();
		Run("frames 5");
		Assert.Equal(1, Count("[audio] play crash1"));
	}

	[Fact]
	public void GooglePlay_EmptyIdsAreSkippedAndStreakAndLevelCountUnlock()
	{
		Settings.SetActiveLevel(3);
		GooglePlay.ShowLevelLeaderboard();
		GooglePlay.ReportScore(1234);
		// Off Android, these calls write nothing.
		Assert.Single(lines);
		Engine.Android = true;
		GooglePlay.ShowLevelLeaderboard();
		GooglePlay.ReportScore(1234);
		// Level 3 uses leaderboard 4. Levels -1 and 20 open the general leaderboards, and a score
		// at level 20 is not reported.
		Settings.SetActiveLevel(-1);
		GooglePlay.ShowLevelLeaderboard();
		Settings.SetActiveLevel(20);
		GooglePlay.ShowLevelLeaderboard();
		GooglePlay.ReportScore(1234);
		Assert.Equal(new[] { "[games] leaderboard YOUR_LEADERBOARD_ID_4", "[games] score YOUR_LEADERBOARD_ID_4 1234", "[games] leaderboards", "[games] leaderboards" },
			lines.Skip(1));
		string[] Unlocks() => lines.Where(l => l.StartsWith("[games] unlock")).Distinct().ToArray();
		// Five level ends, with a failure after the second, unlock achievement 16.
		for (int i = 0; i < 5; i++) { GooglePlay.IncrementEndLevelAchievement(1); if (i == 1) GooglePlay.IncrementFailedLevelAchievement(); }
		Assert.Equal(new[] { "[games] unlock YOUR_ACHIEVEMENT_ID_16" }, Unlocks());
		lines.Clear();
		// Unlocking level 5 gives achievement 1, and by level 15 achievements 2 and 3 follow.
		for (int level = 0; level < 15; level++)
		{
			Result(level, 1, 80);
			GooglePlay.UnlockLevelAchievement();
			if (level == 3) Assert.Empty(Unlocks());
			if (level == 4) Assert.Equal(new[] { "[games] unlock YOUR_ACHIEVEMENT_ID_1" }, Unlocks());
		}
		Assert.Equal(new[] { "[games] unlock YOUR_ACHIEVEMENT_ID_1", "[games] unlock YOUR_ACHIEVEMENT_ID_2", "[games] unlock YOUR_ACHIEVEMENT_ID_3" }, Unlocks());
	}
}
