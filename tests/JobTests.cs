/*
 * Runs the game end to end on top of GameTest. Each test feeds text commands (frames, clicks and
 * touches in 1920×1200 screen pixels, axes, keys, triggers and collisions) through Run to
 * Program.Run. It then checks the lines written to Engine.Output, the textures and labels in
 * Engine.Drawn, PlayerPrefs and script state. Every test begins from the launch made by the
 * GameTest constructor at 50 frames per second, so a frame is 0.02 s of game time until a test
 * sends "fps". Scene numbers run two above level numbers: level 0 plays in scene 2 and level 7 in
 * scene 9.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	/// <summary>
	/// Touch id 0 held on the throttle pedal; tests that later tap elsewhere send "release 0"
	/// first.
	/// </summary>
	const string Throttle = "touch 1790 950 0";

	[Fact]
	public void StartScreen_LaysOutLoadsCoreAndAsksSignInOncePerLaunch()
	{
		Engine.Android = true;
		Run("frames 2");
		Drew("texture start-background 0 0 1920 1200", "texture start-caption 341.3 343.1 1237.5 442.5", "texture start-button 705 652.9 510 154",
			"texture icon-g-services@2x 20 20 132 132", "texture login 510 300 900 600");
		// On the first run of a fresh prefs file, the game logs FIRST_RUN True, stores "0" under
		// FIRST_RUN and increments achievement 4.
		Assert.Contains("[log] FIRST_RUN True", lines);
		Assert.Equal("0", Pref("FIRST_RUN"));
		Assert.Contains("[games] achievement YOUR_ACHIEVEMENT_ID_4 +1", lines);
		// The click at 700 700 answers no to the sign-in alert, which then stops being drawn.
		Run("click 700 700", "frames 2");
		NotDrawn("texture login");
		Run("click 960 700", "frames 1");
		// There are two click sounds, one for the alert answer and one for Start, which opens the
		// level screen in scene 1.
		Assert.Equal(2, Count("[audio] play click"));
		Assert.Contains("[scene] 1", lines);
		// Engine.Start without Launch keeps the statics of this launch, so the start screen
		// neither asks to sign in again nor logs a second first run.
		Engine.Start(0);
		Run("frames 2");
		NotDrawn("texture login");
		Assert.Equal(1, Count("[log] FIRST_RUN True"));
	}

	[Fact]
	public void LevelScreen_DrawsGridAndPlaysTappedLevel()
	{
		Run("frames 2", "click 700 700", "frames 1", "click 960 700", "frames 2");
		// Cells at x 685 and 1125 and at y 100 and 320 fit five columns by three rows, 110 px
		// apart, which makes the 15 cells.
		Assert.Equal(15, Engine.Drawn.Count(d => d.StartsWith("texture level-cell")));
		Drew("texture level-cell 685 100 100 100", "texture level-cell 1125 320 100 100");
		// 955 260 falls in the third column of the second row, index 5 + 2 = 7, so level 7 opens
		// in scene 9 with its 2:05 clock.
		Run("click 955 260", "frames 2");
		Assert.Contains("[scene] 9", lines);
		Assert.Equal(7, Settings.GetActiveLevel());
		Drew("label 2:05 640 20");
	}

	[Fact]
	public void Driving_ThrottleRampsBrakeReversesLightsWheelSteers()
	{
		Engine.Android = true;
		Level();
		Car car = Get<Car>("Farm/Tractor");
		// The second touch, id 1 at x 346.25, is on the steering wheel; torque ramps to 100 after
		// 12 frames and to 200 after 22.
		Run(Throttle, "touch 346.25 950 1", "frames 12");
		Assert.Equal(100, car.motorTorque, 3);
		Run("frames 10");
		Assert.Equal(200, car.motorTorque, 3);
		Assert.Equal(10, car.FrontLeftWheel.steerAngle, 3);
		Assert.Equal(0.8f, SoundClass.INSTANCE.engineIdle.pitch, 3);
		// Once both touches are lifted, 25 frames bring the torque and the steer angle back to 0.
		Run("release 0", "release 1", "frames 25");
		Assert.Equal(0, car.motorTorque);
		Assert.Equal(0, car.FrontRightWheel.steerAngle);
		// Touch id 2 at 1400 1000 is the brake: torque stays 0, brakeTorque is 20000 and the left
		// brake light blends in to at least 0.7.
		Run("touch 1400 1000 2", "frames 10");
		Assert.Equal(0, car.motorTorque);
		Assert.Equal(20000, car.FrontLeftWheel.brakeTorque);
		Assert.True((float)Get<Renderer>("Farm/Tractor/GameObject/LightLeft").material.values["_Blend"] >= 0.7f);
	}

	[Fact]
	public void Gearbox_TogglesReverse()
	{
		Level();
		// The first click at 1838 475 switches to reverse (GEAR_ID -1), where full vertical axis
		// gives -180 torque; a second click goes back to forward.
		Run("click 1838 475", "frames 1", "axis Vertical 1", "frames 3");
		Assert.Equal(-1, Car.GEAR_ID);
		Assert.Contains("[audio] play gear", lines);
		Drew("texture gear-reverse 1776 245 124 460");
		Assert.Equal(-180, Get<Car>("Farm/Tractor").motorTorque, 3);
		Run("click 1838 475", "frames 2");
		Assert.Equal(1, Car.GEAR_ID);
		Drew("texture gear-forward 1776 245 124 460");
	}

	[Fact]
	public void CamSwitch_CyclesSavesAndRestoresSnapped()
	{
		Level();
		// Each click on the camera button moves to the next view and saves it under CAM: 1 to 2
		// here, then 3, then back to 1.
		Run("click 1784 128", "frames 1");
		Assert.Equal("2", Pref("CAM"));
		Assert.True(Get<ZoomCam>("Main Camera").cameraEnabled);
		Assert.False(Get<SmoothFollow>("Main Camera").cameraEnabled);
		Assert.Contains("[audio] play gear", lines);
		Run("click 1784 128", "frames 1");
		Assert.Equal("3", Pref("CAM"));
		// Launch keeps the prefs file, so CAM 3 comes back as TopCamera, already at (0, 26, -2)
		// when the level opens.
		Launch();
		Level();
		Assert.True(Get<TopCamera>("Main Camera").cameraEnabled);
		Assert.Equal("(0, 26, -2)", GameObject.Find("Main Camera").transform.position.ToString());
		Run("click 1784 128", "frames 1");
		Assert.Equal("1", Pref("CAM"));
		Assert.True(Get<SmoothFollow>("Main Camera").cameraEnabled);
	}

	[Fact]
	public void Clock_StartsOnThrottleAndShowsTimeLeft()
	{
		Level();
		// The clock does not run until the car is driven: 20 idle frames leave it at 0 and the
		// label at 1:30.
		Run("frames 20");
		Assert.Equal(0, LevelClock.GetTime());
		Drew("label 1:30 640 20");
		// 30 frames of throttle are 30 × 0.02 = 0.6 s, and the 89.4 s left are shown as 1:29.
		Run("axis Vertical 1", "frames 30");
		Assert.Equal(0.6f, LevelClock.GetTime(), 3);
		Drew("label 1:29 640 20");
	}

	[Fact]
	public void TimeOut_ShowsFailedScreenAndRestarts()
	{
		Engine.Android = true;
		Level();
		// At one frame per second, 92 frames pass the 90 s limit. The time-out plays one crash
		// sound, stops the engine, adds achievement 19 and creates the medium-rectangle banner. It
		// also hides the steering wheel and every label and makes the tractor kinematic.
		Run(Throttle, "fps 1", "frames 92");
		Assert.Equal(1, Count("[audio] play crash1"));
		Assert.Contains("[audio] stop engine_idle", lines);
		Assert.Contains("[games] achievement YOUR_ACHIEVEMENT_ID_19 +1", lines);
		Assert.Contains("[ads] create banner MEDIUM_RECTANGLE MiddleCenter", lines);
		Drew("texture caption-time-out 553.7 64 812.6 102", "texture failed-levels 725 890 188 188", "texture failed-restart 1007 890 188 188");
		NotDrawn("texture steer-wheel");
		NotDrawn("label");
		Assert.True(Get<Rigidbody>("Farm/Tractor").isKinematic);
		// The throttle touch is lifted before tapping restart at 1101 984, the centre of
		// failed-restart (1007 + 188 / 2, 890 + 94), which loads scene 2 a second time.
		Run("release 0", "click 1101 984", "frames 1");
		Assert.Equal(2, Count("[scene] 2"));
	}

	[Fact]
	public void Crash_FadesAndResetsToLastCheckpoint()
	{
		Level();
		// Hitting the floor gives no crash sound and the rock gives one; the CheckPoint trigger
		// sets where the reset lands, (0, 1, 50).
		Run("collide Farm/Tractor Floor", "trigger CheckPoint boat-simple", "collide Farm/Tractor Rock", "frames 10");
		Assert.Equal(1, Count("[audio] play crash1"));
		// The full-screen texture named unnamed is the fade drawn during the crash.
		Drew("texture unnamed 0 0 1920 1200");
		Rigidbody body = Get<Rigidbody>("Farm/Tractor");
		Assert.True(body.isKinematic);
		// After 26 frames the tractor is back at the checkpoint but still held kinematic; it is
		// only released after 50 more frames.
		Run("frames 16");
		Assert.Equal("(0, 1, 50)", body.transform.position.ToString());
		Assert.True(body.isKinematic);
		Run("frames 50");
		Assert.False(body.isKinematic);
		// Rock and barrel hits on the cargo and wagon, with the cargo in the Caravan trigger, add
		// only one more crash sound between them.
		Run("trigger Farm/Cargo Caravan", "collide Farm/Cargo Rock", "collide Farm/Wagon Barrel");
		Assert.Equal(2, Count("[audio] play crash1"));
	}

	[Fact]
	public void Turbo_TorqueDecaysFrom5000To200()
	{
		Level();
		Car car = Get<Car>("Farm/Tractor");
		// Key T starts the turbo: torque is 4700 two frames later and back to the normal 200 after
		// 17; a TurboPad trigger sets 5000 again.
		Run("key T", "frames 2");
		Assert.Equal(4700, car.motorTorque);
		Run("frames 15");
		Assert.Equal(200, car.EngineTorque);
		Run("trigger TurboPad boat-simple");
		Assert.Equal(5000, car.EngineTorque);
	}

	[Fact]
	public void Finish_StarsTimeSavedUnlockedReportedAndNextLevel()
	{
		Engine.Android = true;
		Level();
		// Finishing after 50 frames of throttle saves a time of about 0.98 s and earns three
		// stars. It reports analytics, the leaderboard score and achievements 10 and 7 and opens
		// the small banner.
		Run(Throttle, "frames 50", "trigger FinishDetector MetaPoint", "frames 1");
		Assert.Contains(lines, l => l.StartsWith("[analytics] Level Complete 0: "));
		Assert.Contains(lines, l => l.StartsWith("[games] score YOUR_LEADERBOARD_ID_1 9"));
		Assert.Contains("[games] achievement YOUR_ACHIEVEMENT_ID_10 +1", lines);
		Assert.Contains("[games] achievement YOUR_ACHIEVEMENT_ID_7 +1", lines);
		Assert.Contains("[ads] create banner BANNER LowerCenter", lines);
		// In s4op, level 0 now has 3 stars, level 1 is open with 0 and level 2 stays at -1.
		Assert.StartsWith("3,0,-1,", Pref("s4op"));
		Assert.Equal(0.98f, float.Parse(Pref("gtieD").Split(',')[0]), 3);
		// The end screen starts with empty stars and a timer at 0:00.00; 1:30 and 0:55 are level
		// 0's one- and three-star limits of 90 and 55 s.
		Drew("texture star-empty 618 214 188 188", "label 0:00.00 880 497", "label 1:30 552 412", "label 0:55 1048 412");
		// Within 200 frames the timer counts up to the result, playing one star sound per star,
		// the new-record sound and the best badge.
		Run("frames 200");
		Assert.Equal(3, Count("[audio] play star"));
		Assert.Contains("[audio] play new_rec", lines);
		Assert.Equal(3, Engine.Drawn.Count(d => d.StartsWith("texture star-full")));
		Drew("texture badge-best 1340 308 200 200");
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label 0:00.9") && d.EndsWith(" 880 497"));
		// 960 794 restarts the level, and the slower run moves the saved best to the row at y 582.
		// The new time shows at 497 without a second new-record sound, and the stored 0.98 s is
		// kept.
		Run("click 960 794", "frames 62", "trigger FinishDetector MetaPoint", "frames 200");
		Drew("texture best 695 582 165 48");
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label 0:00.9") && d.EndsWith(" 880 582"));
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label 0:01.") && d.EndsWith(" 880 497"));
		Assert.Equal(1, Count("[audio] play new_rec"));
		Assert.Equal(0.98f, float.Parse(Pref("gtieD").Split(',')[0]), 3);
		// 1242 794 is the next-level button, which sets level 1 and loads scene 3.
		Run("click 1242 794", "frames 1");
		Assert.Contains("[scene] 3", lines);
		Assert.Equal(1, Settings.GetActiveLevel());
	}

	[Fact]
	public void Pause_StopsAndResumesTractorCargoWagonClockAndEngine()
	{
		Level();
		// Pausing after 10 frames of driving draws the overlay, hides the steering wheel, pauses
		// the engine sound and freezes all three bodies and the clock.
		Run("axis Vertical 1", "frames 10", "click 1561 128", "frames 2");
		Drew("texture pause-overlay 0 0 1920 1200", "texture caption-pause 748.5 64 423 180");
		NotDrawn("texture steer-wheel");
		Assert.Contains("[audio] pause engine_idle", lines);
		string[] bodies = { "Farm/Tractor", "Farm/Cargo", "Farm/Wagon" };
		Assert.All(bodies, b => Assert.True(Get<Rigidbody>(b).isKinematic));
		float time = LevelClock.GetTime();
		Run("frames 20");
		Assert.Equal(time, LevelClock.GetTime());
		// Resuming frees the bodies and lets the clock run again. The engine idle sound plays a
		// second time, after its first play at level start.
		Run("click 1561 128", "frames 10");
		Assert.All(bodies, b => Assert.False(Get<Rigidbody>(b).isKinematic));
		Assert.Equal(2, Count("[audio] play engine_idle"));
		Assert.True(LevelClock.GetTime() > time);
		Drew("texture steer-wheel 20 735 435 435");
		// After a new pause, LevelCore.HidePause on its own removes the overlay and brings back
		// the steering wheel.
		Run("click 1561 128", "frames 1");
		LevelCore.HidePause();
		Run("frames 1");
		NotDrawn("texture pause-overlay");
		Drew("texture steer-wheel 20 735 435 435");
	}

	[Fact]
	public void Dock_PutsNewTractorInGhostsPlace()
	{
		Level();
		// The dock button replaces the tractor and the ghost with a clone at the ghost's place,
		// (10, 1, 20). The finish detector and the follow camera are pointed at the clone's
		// PlayerCar.
		Run("click 1850 1130", "frames 2");
		GameObject tractor = GameObject.Find("Tractor(Clone)");
		Assert.Equal("(10, 1, 20)", tractor.transform.position.ToString());
		Assert.Null(GameObject.Find("Farm/Tractor"));
		Assert.Null(GameObject.Find("GhostTractor+Wagon"));
		GameObject car = GameObject.Find("Tractor(Clone)/PlayerCar");
		Assert.Same(car, Get<MetaPoint>("FinishDetector").car);
		Assert.Same(car.transform, Get<SmoothFollow>("Main Camera").target);
		Assert.Contains("[audio] play connect", lines);
		NotDrawn("texture dock-button");
	}

	[Fact]
	public void GooglePlayGames_AlertYesSignsInShowsAskedAndConnectsAtNextLaunch()
	{
		Engine.Android = true;
		// After declining once, 1834 86 opens the sign-in alert again; with cancelSignIn set, yes
		// at 1100 700 leaves the user unauthenticated.
		Run("frames 2", "click 700 700", "frames 1", "click 1834 86", "frames 1");
		Drew("texture login 510 300 900 600");
		Assert.DoesNotContain("[games] connect", lines);
		GooglePlayConnection.cancelSignIn = true;
		Run("click 1100 700", "frames 2");
		Assert.DoesNotContain("[games] achievements", lines);
		Assert.False(GooglePlay.Authenticate_User);
		GooglePlayConnection.cancelSignIn = false;
		// A sign-in that goes through saves GOOGLE_PLAY as "1", connects, opens achievements and
		// draws the player icon; 1834 238 opens the leaderboards.
		Run("click 1834 86", "frames 1", "click 1100 700", "frames 2");
		Assert.Equal("1", Pref("GOOGLE_PLAY"));
		Assert.Contains("[games] connect", lines);
		Assert.Contains("[games] achievements", lines);
		NotDrawn("texture login");
		Drew("texture player-icon 20 152 220 220");
		Run("click 1834 238", "frames 1");
		Assert.Contains("[games] leaderboards", lines);
		// With GOOGLE_PLAY saved, the next launch connects without showing the alert, which makes
		// three connect lines in all.
		Launch();
		Run("frames 2");
		Assert.Equal(3, Count("[games] connect"));
		NotDrawn("texture login");
	}

	[Fact]
	public void Ads_EndScreenBannerThenLevelsHidesItAndShowsReloadedInterstitial()
	{
		Engine.Android = true;
		Level();
		Assert.Contains("[ads] init YOUR_BANNER_AD_UNIT_ID", lines);
		// Finishing at once opens the small end-screen banner; 678 794 is the levels button.
		Run("trigger FinishDetector MetaPoint", "frames 1");
		Assert.Contains("[ads] create banner BANNER LowerCenter", lines);
		Run("click 678 794", "frames 1");
		Assert.Contains("[ads] hide banner BANNER LowerCenter", lines);
		int shown = lines.IndexOf("[ads] show interstitial");
		// The interstitial is shown and then a new one is loaded, both before scene 1 is
		// requested, which is the last line.
		Assert.True(shown > 0 && lines.LastIndexOf("[ads] load interstitial") > shown);
		Assert.Equal("[scene] 1", lines.Last());
		Run("frames 1");
		Drew("texture level-cell 685 100 100 100");
	}

	[Fact]
	public void Promo_TilesSlideInTapOpensStoreShowNextAgain()
	{
		// 60 frames after the alert, the three promo tiles have slid in to y 990; 320 1090 is the
		// centre of the tractor tile.
		Run("frames 2", "click 700 700", "frames 60");
		Drew("texture tractor 220 990 200 200", "texture Boat 860 990 200 200", "texture JetSki 1500 990 200 200");
		Run("click 320 1090", "frames 1");
		Assert.Contains("[analytics] Promo: com.seltelio.tractor", lines);
		Assert.Contains("[url] market://details?id=com.seltelio.tractor", lines);
		// ShowNext puts the tiles back at x -1920, and 60 frames slide them in again.
		PromoIcon.ShowNext();
		Run("frames 1");
		Drew("texture tractor -1920 990 200 200");
		Run("frames 60");
		Drew("texture tractor 220 990 200 200");
	}

	[Fact]
	public void PoorPerformance_DialogOnceChangeSavesLowQualityAndReloads()
	{
		Level();
		// At 30 fps the poor-performance dialog opens within 70 frames and LOW_QUALITY_A is stored
		// as "0". 100 more frames bring no second dialog, and answering yes saves LOW_QUALITY and
		// reloads scene 2.
		Run("fps 30", "frames 70");
		const string dialog = "[dialog]  | Poor performance? Change to low details? | Change | No, it’s OK";
		Assert.Equal(1, Count(dialog));
		Assert.Equal("0", Pref("LOW_QUALITY_A"));
		Run("frames 100", "answer yes", "frames 1");
		Assert.Equal(1, Count(dialog));
		Assert.Equal("1", Pref("LOW_QUALITY"));
		Assert.Equal(2, Count("[scene] 2"));
	}

	[Fact]
	public void SavedProgress_KeptToNextStart()
	{
		Level();
		// One camera click saves CAM 2 and 30 frames of throttle finish level 0 in 0.6 s. After
		// both quality setters and a relaunch, only LOW_QUALITY reads true.
		Run("click 1784 128", "axis Vertical 1", "frames 30", "trigger FinishDetector MetaPoint", "frames 1");
		Settings.setLowQuailty();
		Settings.setLowQuailtyA();
		Launch();
		Run("frames 2");
		Assert.Contains("[log] FIRST_RUN False", lines);
		Assert.Equal(new[] { 3, 0, -1 }, new[] { 0, 1, 2 }.Select(UserSettings.GetLevelStar));
		Assert.Equal(0.6f, UserSettings.GetLevelTime(0), 3);
		Assert.Equal(2, UserSettings.GetCamType());
		Assert.True(Settings.LOW_QUALITY);
		Assert.False(Settings.LOW_QUALITY_A);
	}

	[Fact]
	public void AndroidPlugin_CallsTheDevice()
	{
		AndroidPlugin.showAlert("Obj", "Fn", "Title", "Text", "Yes", "No");
		AndroidPlugin.showShare("Title", "Body", "dir", "shot.png");
		AndroidPlugin.showToast("Saved");
		// Skip(1) drops the one line written by the constructor's launch, the only line
		// Sounds_EachEffectLoadsItsClipAndPlays finds before Level.
		Assert.Equal(new[] { "[android] my.android.game.AdMobUnityActivity.showAlert(Obj, Fn, Title, Text, Yes, No)",
			"[android] my.android.game.AdMobUnityActivity.share(Title, Body, dir, shot.png)",
			"[android] my.android.game.AdMobUnityActivity.showToast(Saved)" }, lines.Skip(1));
		// A missing file still sets the last names, with a 14-digit stamp in the file name.
		AndroidPlugin.screenToGallery(Path.GetTempPath(), "missing.png");
		Assert.Equal("/sdcard/EasterEgg3DMaker/", AndroidPlugin.LAST_SCREEN_DIR_NAME);
		Assert.Matches(@"^Egg_Screenshot_\d{14}\.png$", AndroidPlugin.LAST_SCREEN_FILE_NAME);
		Assert.Equal(AndroidPlugin.LAST_SCREEN_DIR_NAME + AndroidPlugin.LAST_SCREEN_FILE_NAME, AndroidPlugin.LAST_SCREEN_NAME);
	}

	[Fact]
	public void ModelConverter_MarksHighestVerticesAndCentresBetweenNeighbours()
	{
		// Four of the five vertices share the top height 1; objY 0.5 raises the spheres to 1.5,
		// and x 0.2 gets no sphere of its own.
		GameObject road = new GameObject("Road");
		road.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] {
			new Vector3(0, 1, 0), new Vector3(4, 1, 0), new Vector3(2, 0, 0), new Vector3(0.2f, 1, 0), new Vector3(8, 1, 0) } };
		ModelConverter converter = road.AddComponent<ModelConverter>();
		converter.objY = 0.5f;
		// Running FindPoints twice still leaves two children, the spheres and the midpoints
		// between neighbours, x 2 and 6 at height 1.
		converter.FindPoints();
		converter.FindPoints();
		Assert.Equal(2, road.transform.childCount);
		Assert.Equal(new[] { "sphere:0 (0, 1.5, 0)", "sphere:1 (4, 1.5, 0)", "sphere:2 (8, 1.5, 0)" },
			road.transform.GetChild(0).Cast<Transform>().Select(t => t.gameObject.name + " " + t.position));
		Assert.Equal(new[] { "(2, 1, 0)", "(6, 1, 0)" }, road.transform.GetChild(1).Cast<Transform>().Select(t => t.position.ToString()));
	}

	[Fact]
	public void OldEndOverlay_ShowHideStarsAndButtons()
	{
		// Without a scene loader, scene 5 builds nothing, so the end overlay is tested alone for
		// level 3.
		Engine.SceneLoader = null;
		Engine.Start(5);
		Settings.SetActiveLevel(3);
		GameObject g = new GameObject("End");
		Object.DontDestroyOnLoad(g);
		HUD_END_SCREEN end = g.AddComponent<HUD_END_SCREEN>();
		end.backTexture = new Texture2D(1, 1) { name = "back" };
		end.starTexture = new Texture2D(1, 1) { name = "star" };
		HUD_END_SCREEN.SHOW();
		Run("frames 1");
		// SHOW draws the back texture, two stars and two buttons at x 810 and 1010; HIDE clears
		// them all.
		Drew("texture back 0 0 1920 1200", "texture star 810 50 100 100", "texture star 1010 50 100 100", "button 810 350 100 100", "button 1010 350 100 100");
		HUD_END_SCREEN.HIDE();
		Run("frames 1");
		Assert.Empty(Engine.Drawn);
		HUD_END_SCREEN.SHOW();
		// A click at 960 400, between the buttons, leaves nothing drawn after two frames.
		Run("click 960 400", "frames 2");
		Assert.Empty(Engine.Drawn);
		HUD_END_SCREEN.SHOW();
		// The left button loads scene 1, and the right one loads scene 6, that is level 4 plus 2.
		Run("click 860 400", "frames 1", "click 1060 400", "frames 1");
		Assert.Equal(new[] { "[scene] 1", "[scene] 6" }, lines.Skip(2));
	}

	[Fact]
	public void SceneScripts_StartPointCloudsWaterDetectorLights()
	{
		Settings.SetActiveLevel(0);
		Engine.Start(2);
		// The start point is moved and turned before the first frames. The tractor appears one
		// unit above it facing yaw 90, and the clouds appear 30 above God, 50 to 80.
		GameObject.Find("StartPoint").transform.position = new Vector3(5, 0, 7);
		GameObject.Find("StartPoint").transform.eulerAngles = new Vector3(0, 90, 0);
		GameObject.Find("God").transform.position = new Vector3(3, 50, 4);
		Run("frames 2");
		Transform tractor = GameObject.Find("Farm/Tractor").transform;
		Assert.Equal("(5, 1, 7)", tractor.position.ToString());
		Assert.Equal(90, tractor.eulerAngles.y, 3);
		Assert.Equal("(3, 80, 4)", GameObject.Find("Clouds").transform.position.ToString());
		Assert.Equal(new Vector2(0.02f, 0.02f).ToString(), Get<Renderer>("Water").material.values["_MainTex"].ToString());
		GameObject detector = tractor.GetComponentInChildren<Detector>().gameObject;
		Assert.Equal("Front left detector", detector.name);
		Assert.True(detector.GetComponent<BoxCollider>().isTrigger);
		// Sending OnTriggerEnter straight to the front-left detector logs the collider's name.
		detector.SendMessage("OnTriggerEnter", GameObject.Find("boat-simple").GetComponent<Collider>());
		Assert.Contains("[log] collision boat-simple", lines);
		// Both brake lights stay at blend 0 while nothing brakes.
		Assert.All(new[] { "LightLeft", "LightRight" }, l => Assert.Equal(0f, Get<Renderer>("Farm/Tractor/GameObject/" + l).material.values["_Blend"]));
		Run("frames 1");
		Assert.Equal(0f, Get<Renderer>("Farm/Tractor/GameObject/LightLeft").material.values["_Blend"]);
	}

	[Fact]
	public void Sounds_EachEffectLoadsItsClipAndPlays()
	{
		// Silent before SoundClass has started.
		SoundClass.PlayClick();
		// The one line is the constructor's launch output.
		Assert.Single(lines);
		Level();
		Assert.Contains("[audio] play engine_start", lines);
		lines.Clear();
		SoundClass.PlayCrash(); SoundClass.PlayConnect(); SoundClass.PlayGear(); SoundClass.PlayStar(3); SoundClass.PlayNewRec();
		// The effects log in call order: StartEngine plays both engine clips, and StopEngine stops
		// both; PlayStar(3) leaves the star pitch at 1.3.
		SoundClass.PlayClick(); SoundClass.StartEngine(); SoundClass.PauseEngine(); SoundClass.StopEngine();
		Assert.Equal(new[] { "play crash1", "play connect", "play gear", "play star", "play new_rec", "play click", "play engine_start", "play engine_idle",
			"pause engine_idle", "stop engine_start", "stop engine_idle" }.Select(s => "[audio] " + s), lines);
		Assert.Equal(1.3f, SoundClass.INSTANCE.star.pitch, 3);
	}
}
