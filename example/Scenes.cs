// The example's scenes: what the Unity editor would have laid out, built in code with blank placeholder textures.
using UnityEngine;

/// <summary>
/// Each Build call creates a scene's objects from nothing; names and parents count, since objects
/// are found by paths such as Farm/Tractor/PlayerCar.
/// </summary>
public static class Scenes
{
	/// <summary>Builds scene n: 0 the start screen, 1 the level screen, n >= 2 level n - 2.</summary>
	public static void Build(int n)
	{
		// Any other n, negative included, builds the one Level layout; the level number does not
		// change what is built.
		if (n == 0) StartScreen();
		else if (n == 1) LevelScreen();
		else Level();
	}

	/// <summary>
	/// A blank texture, 256 by 256 unless sizes are given, named so that show output can tell
	/// textures apart.
	/// </summary>
	static Texture2D Tex(string name, int width = 256, int height = 256) { return new Texture2D(width, height) { name = name }; }

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it; with no parent
	/// they are world coordinates.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static void StartScreen()
	{
		HUD_StartScreen start = Make("StartScreen").AddComponent<HUD_StartScreen>();
		start.backgroundTexture = Tex("start-background");
		start.captionTexture = Tex("start-caption");
		start.startTexture = Tex("start-button");
		// Engine.Prefab is given a function that builds the GameCore object with its three
		// components, rather than the object itself.
		start.corePrefab = Engine.Prefab(() =>
		{
			GameObject core = Make("GameCore");
			core.AddComponent<GameCore>();
			core.AddComponent<SoundClass>();
			core.AddComponent<Advertisement>();
			return core;
		});
		Make("Promo").AddComponent<PromoIcon>();
	}

	static void LevelScreen()
	{
		HUD_LEVEL_SCREEN screen = Make("LevelScreen").AddComponent<HUD_LEVEL_SCREEN>();
		screen.backTexture = Tex("levels-background");
		screen.levelTexture = Tex("level-cell");
		screen.star1Texture = Tex("level-star1");
		screen.star2Texture = Tex("level-star2");
		screen.star3Texture = Tex("level-star3");
	}

	/// <summary>The tractor: Car with its wheels, the model parts that Car.FixSize looks up, lights and the camera target.</summary>
	static GameObject Tractor(Transform parent)
	{
		GameObject tractor = Make("Tractor", parent, 0, 1, 0);
		tractor.AddComponent<Rigidbody>();
		GameObject model = Make("tractor", tractor.transform);
		Make("boat-simple", model.transform).AddComponent<MeshCollider>();
		foreach (string wheel in new[] { "WheelBackLeft", "WheelBackRight", "WheelFrontLeft", "WheelFrontRight" })
			Make(wheel, model.transform).AddComponent<MeshCollider>();
		// The lights' parent is literally named GameObject, so their paths run
		// Tractor/GameObject/LightLeft and Tractor/GameObject/LightRight.
		GameObject lights = Make("GameObject", tractor.transform);
		foreach (string light in new[] { "LightLeft", "LightRight" })
		{
			GameObject l = Make(light, lights.transform);
			l.AddComponent<MeshRenderer>();
			l.AddComponent<TractorLights>();
		}
		// An empty child; Level finds it as Farm/Tractor/PlayerCar, a path that holds only for the
		// tractor built under Farm.
		Make("PlayerCar", tractor.transform);
		Car car = tractor.AddComponent<Car>();
		// The front WheelColliders are their own children at x -1 and 1, z 1, apart from the wheel
		// meshes.
		car.FrontLeftWheel = Make("FrontLeftWheel", tractor.transform, -1, 0, 1).AddComponent<WheelCollider>();
		car.FrontRightWheel = Make("FrontRightWheel", tractor.transform, 1, 0, 1).AddComponent<WheelCollider>();
		car.GearRatio = new float[] { 4.3f, 2.5f, 1.6f };
		tractor.AddComponent<CarDetector>();
		return tractor;
	}

	static void Level()
	{
		StartPoint start = Make("StartPoint").AddComponent<StartPoint>();
		GameObject farm = Make("Farm");
		// Farm is at the origin, so the tractor's world position is its local (0, 1, 0).
		GameObject tractor = Tractor(farm.transform);
		start.car = tractor;

		Camera camera = Make("Main Camera", null, 0, 5, -10).AddComponent<Camera>();
		// All three camera scripts follow PlayerCar; each leaves the camera still until its
		// cameraEnabled is set, which this builder never does.
		camera.gameObject.AddComponent<SmoothFollow>().target = GameObject.Find("Farm/Tractor/PlayerCar").transform;
		camera.gameObject.AddComponent<ZoomCam>().target = GameObject.Find("Farm/Tractor/PlayerCar").transform;
		camera.gameObject.AddComponent<TopCamera>().target = GameObject.Find("Farm/Tractor/PlayerCar").transform;

		GameObject hud = Make("HUD");
		// Every HUD script lives on the single HUD object; the numbers passed to Tex are each
		// texture's width and height.
		hud.AddComponent<HUD_SteerWheel>().backTexture = Tex("steer-wheel", 400, 400);
		hud.AddComponent<HUD_Accelerate>().backTexture = Tex("accelerate", 217, 435);
		hud.AddComponent<HUD_Brake>().backTexture = Tex("brake", 308, 217);
		HUD_CamSwitch camSwitch = hud.AddComponent<HUD_CamSwitch>();
		camSwitch.backTexture = Tex("cam-switch", 232, 174);
		camSwitch.camera = camera;
		HUD_Gearbox gearbox = hud.AddComponent<HUD_Gearbox>();
		gearbox.knob1Texture = Tex("gear-forward", 124, 460);
		gearbox.knob2Texture = Tex("gear-reverse", 124, 460);
		HUD_EndLevel end = hud.AddComponent<HUD_EndLevel>();
		end.captionCompleteTexture = Tex("caption-complete", 706, 170);
		end.starFullTexture = Tex("star-full", 188, 188);
		end.starEmptyTexture = Tex("star-empty", 188, 188);
		end.timeTexture = Tex("time", 220, 64);
		end.bestTexture = Tex("best", 220, 64);
		end.badgeBestTexture = Tex("badge-best", 300, 300);
		end.levelsTexture = Tex("end-levels", 188, 188);
		end.restartTexture = Tex("end-restart", 188, 188);
		end.nextTexture = Tex("end-next", 188, 188);
		end.overlayTexture = Tex("end-overlay", 32, 32);
		HUD_Failed failed = hud.AddComponent<HUD_Failed>();
		failed.captionFailedTexture = Tex("caption-failed", 423, 180);
		failed.captionTimeTexture = Tex("caption-time-out", 813, 102);
		failed.levelsTexture = Tex("failed-levels", 188, 188);
		failed.restartTexture = Tex("failed-restart", 188, 188);
		failed.skipTexture = Tex("failed-skip", 188, 188);
		failed.overlayTexture = Tex("failed-overlay", 32, 32);
		HUD_Pause pause = hud.AddComponent<HUD_Pause>();
		pause.overlayTexture = Tex("pause-overlay", 32, 32);
		pause.captionTexture = Tex("caption-pause", 423, 180);
		hud.AddComponent<HUD_SettingsMenu>().backTexture = Tex("menu-button", 150, 150);
		hud.AddComponent<HUD_Clock>();

		GameObject finish = Make("FinishDetector");
		// MetaPoint's car is the PlayerCar child, not the tractor root that StartPoint and
		// LevelCore get.
		finish.AddComponent<MetaPoint>().car = GameObject.Find("Farm/Tractor/PlayerCar");
		// Placed at z 100 with a mesh of only two vertices, (0, 1, 0) and (5, 1, 0), and no
		// triangles.
		Make("finish-buoys", null, 0, 0, 100).AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 1, 0), new Vector3(5, 1, 0) } };
		// CheckPoint at z 50 and TurboPad at z 30 lie on the z axis between the StartPoint at the
		// origin and the buoys at z 100.
		GameObject checkPoint = Make("CheckPoint", null, 0, 0, 50);
		checkPoint.AddComponent<MeshRenderer>();
		checkPoint.AddComponent<CheckPoint>();
		Make("TurboPad", null, 0, 0, 30).AddComponent<Turbo>();
		// Cargo and Wagon are under Farm at z -2 and -4, with the tractor at z 0.
		GameObject cargo = Make("Cargo", farm.transform, 0, 2, -2);
		cargo.AddComponent<Rigidbody>();
		cargo.AddComponent<Cargo>();
		GameObject wagon = Make("Wagon", farm.transform, 0, 1, -4);
		wagon.AddComponent<Rigidbody>();
		wagon.AddComponent<Wagon>();
		Make("GhostTractor+Wagon", null, 10, 1, 20).AddComponent<HUD_Dock>().backTexture = Tex("dock-button", 100, 100);
		Make("PoorPerformance").AddComponent<PoorPerformance>();
		Make("God", null, 0, 50, 0);
		Make("Clouds", null, 0, 80, 0).AddComponent<SurroundClouds>();
		GameObject water = Make("Water");
		water.AddComponent<MeshRenderer>();
		water.AddComponent<TextureOffset>();

		// LevelCore is made last, inside an object named Level, once the HUD, tractor, camera and
		// finish it is handed already exist.
		LevelCore core = Make("LevelCore", Make("Level").transform).AddComponent<LevelCore>();
		core.HUD = hud;
		core.player = tractor;
		// The player prefab builds another tractor at the root rather than under Farm, so its
		// PlayerCar path lacks the Farm/ prefix.
		core.playerPrefab = Engine.Prefab(() => Tractor(null));
		core.camera = camera;
		core.metaObject = finish;
	}
}
