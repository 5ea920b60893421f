/*
 * Runs one level: a single instance, stored in a static, owns the player, cameras, HUD panels and
 * level clock, and static methods forward to it. Pausing stops the car, every cargo and wagon, the
 * clock and engine sound, and resuming reverses each step. On a crash the screen fades, the player
 * moves back to the stored checkpoint, and the car resumes. The end and time-out screens are
 * guarded by static flags so each shows at most once per level. Start must run before any static
 * method, since they all read the instance.
 */
using UnityEngine;
using System.Collections;

public class LevelCore : LevelSettings
{
	/// <summary>
	/// Set in Start and read by every static wrapper, so calling those before Start throws on a
	/// null reference.
	/// </summary>
	public static LevelCore INSTANCE = null;
	
	//nastavenie playera a prostredi
	public GameObject HUD;
	public GameObject player;
	public GameObject playerPrefab;
	public Camera camera;
	/// <summary>
	/// Must carry a MetaPoint; its car field is retargeted whenever the player is replaced.
	/// </summary>
	public GameObject metaObject;

	private MetaPoint meta;
	private SmoothFollow camType1;
	private ZoomCam camType2;
	private TopCamera camType3;
	
	//nastavenie GUI
	private HUD_SteerWheel hudSteerWheel;
	private HUD_Accelerate hudAccelerate;
	private HUD_Brake hudBreake;
	private HUD_CamSwitch hudCam;
	private HUD_Gearbox hudGearbox;
	private HUD_EndLevel hudEndLevel;
	private HUD_Failed hudFailedLevel;
	private HUD_Pause hudPause;
	private HUD_SettingsMenu hudSettings;
	private HUD_Clock hudClock;
	
	//nastavenie casu
	private LevelClock clock;
	
	//schodzovanie
	private SceneFadeInOut cameraFade;
	
	//HUD
	private static bool levelEnd = false;
	private static bool levelFailed = false;
	/// <summary>
	/// Lets StartClock unpause the clock only the first time it is called in a level.
	/// </summary>
	private static bool CLOCK_ACTIVE = false;
	/// <summary>
	/// Only x and z of the checkpoint are applied on reset; the player's current height is kept.
	/// Start does not clear these, so a checkpoint from an earlier level stays until SetCheckPoint
	/// is called again.
	/// </summary>
	private static Vector3 CHECKPOINT_POSITION;
	private static Vector3 CHECKPOINT_ROTATION;
	
	void Start () {
		INSTANCE = this;
		RenderSettings.ambientLight = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		if(Application.isEditor){
			// In the editor the level number comes from the scene build index minus two, so scene
			// index 5 gives level 3.
			Settings.SetActiveLevel(Application.loadedLevel - 2);
		}
		// Loads the stored quality flags before the rest of the level reads them.
		Settings.init();
		
		gameObject.AddComponent<HovercraftCore>();
		
		levelEnd = false;
		levelFailed = false;
		CLOCK_ACTIVE = false;
		
		// Time scale is global and survives scene loads, so the level starts at normal speed
		// whatever an earlier scene left.
		Time.timeScale = 1.0f;
		
		SoundClass.StartEngine();
		
		//nastavenie collider cieloveho buoys objektu
		GameObject finishBouys = GameObject.Find("finish-buoys");
		MeshFilter fltr = finishBouys.GetComponent("MeshFilter") as MeshFilter;
		MeshCollider cldr = finishBouys.AddComponent(typeof(MeshCollider)) as MeshCollider;
		cldr.sharedMesh = fltr.mesh;
		
		HUDFPS fps = gameObject.GetComponent<HUDFPS>();
		Destroy(fps);
		
		// The fade is added to the parent object, so this object must have a parent.
		cameraFade = gameObject.transform.parent.gameObject.AddComponent<SceneFadeInOut>();
		
		//nastavenie game scripts
		this.meta = metaObject.GetComponent("MetaPoint") as MetaPoint;
		
		// String lookups return null when the camera lacks that component; ChangeCameraTarget and
		// the crash reset then throw.
		this.camType1 = camera.GetComponent("SmoothFollow") as SmoothFollow;
		this.camType2 = camera.GetComponent("ZoomCam") as ZoomCam;
		this.camType3 = camera.GetComponent("TopCamera") as TopCamera;

		//nastavenie HUD
		this.hudSteerWheel = HUD.GetComponent("HUD_SteerWheel") as HUD_SteerWheel;
		this.hudAccelerate = HUD.GetComponent("HUD_Accelerate") as HUD_Accelerate;
		this.hudBreake = HUD.GetComponent("HUD_Brake") as HUD_Brake;
		this.hudCam = HUD.GetComponent("HUD_CamSwitch") as HUD_CamSwitch;
		this.hudGearbox = HUD.GetComponent("HUD_Gearbox") as HUD_Gearbox;
		this.hudEndLevel = HUD.GetComponent("HUD_EndLevel") as HUD_EndLevel;
		this.hudFailedLevel = HUD.GetComponent("HUD_Failed") as HUD_Failed;
		this.hudPause = HUD.GetComponent("HUD_Pause") as HUD_Pause;
		this.hudSettings = HUD.GetComponent("HUD_SettingsMenu") as HUD_SettingsMenu;
		this.hudClock = HUD.GetComponent("HUD_Clock") as HUD_Clock;

		//nastavenie objecktu casu
		this.clock = gameObject.AddComponent("LevelClock") as LevelClock;
		// The clock stays paused until StartClock, or ReturnLevel once time is above zero,
		// unpauses it.
		this.clock.pause = true;
		
		// Copies the gear shown on the HUD gearbox into the car's static gear.
		SetGear(hudGearbox.getGear());
	}
	
	
	/// <summary>
	/// Shows the end screen after 1.5 seconds of scaled time.
	/// </summary>
	IEnumerator EndTimeTest(){
		yield return new WaitForSeconds(1.5f);
		
		ShowEndLevel();
	}
	
	
	void Update () {
	}
	
	//ZJAVY, SCHOVAVANIA HUD-u
 	public static void ShowEndLevel(){
		INSTANCE.ShowEndScreen();
	}
	
 	public static void ShowFailedLevel(Vector3 collisionPoint){
		INSTANCE.ShowFailedScreen(collisionPoint);
	}
	
	/// <summary>
	/// Toggles on the pause panel's current visibility: hidden shows it and pauses, visible hides
	/// it and resumes.
	/// </summary>
	public static void ShowPause(){
		if(!INSTANCE.hudPause.visible){
			//pausa GUI sa nezobrazuje
			INSTANCE.ShowPauseScreen();
		}else{
			//pausa GUI sa stale zobrazuje, schovavame
			INSTANCE.HidePauseScreen();
		}
	}
	
	public static void Pause(){
		INSTANCE.PauseLevel();
	}
	
	public static void Return(){
		INSTANCE.ReturnLevel();
	}
	
	public static void HidePause(){
		INSTANCE.HidePauseScreen();
	}
	
	
	/// <summary>
	/// Returns early if either result screen is already up, so a second finish trigger repeats no
	/// pause, sound or HUD change.
	/// </summary>
	private void ShowEndScreen(){
		if(LevelCore.levelFailed){
			//uz raz failed screen je zobrazeny!
			return;
		}
		
		if(LevelCore.levelEnd){
			//uz raz cielovy screen je zobrazeny!
			return;
		}
		
		PauseLevel();
		
		LevelCore.levelEnd = true;
		
		hudSteerWheel.visible = false;
		hudAccelerate.visible = false;
		hudBreake.visible = false;
		hudCam.visible = false;
		hudGearbox.visible = false;
		hudClock.visible = false;
		hudSettings.visible = false;
		
		hudEndLevel.Show();
		SoundClass.StopEngine();
		
		GA.API.Design.NewEvent("Level Complete " + Settings.GetActiveLevel() + ": ", LevelClock.GetTime());
	}
	
	
	/// <summary>
	/// True once the end or time-out screen has been shown in this level.
	/// </summary>
	public static bool IsScreenDisplay(){
		if(LevelCore.levelEnd){
			return true;
		}
		
		if(LevelCore.levelFailed){
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Does not set levelFailed, so each crash runs again; with the 0.5 s fade, the screen reaches
	/// full black at 0.5 s, the same moment DelayResetPosition moves the player.
	/// </summary>
	private void ShowFailedScreen(Vector3 collisionPoint){
		Car carScript;
		carScript = player.GetComponentInChildren(typeof(Car)) as Car;
		carScript.Pause();
		
		SoundClass.PlayCrash();
		
		cameraFade.FadeInFadeOut();
		
		StartCoroutine( DelayResetPosition() );
	}
	
	/// <summary>
	/// The Car is looked up again after each wait because ChangePlayer may replace the player in
	/// between.
	/// </summary>
	IEnumerator DelayResetPosition(){
		yield return new WaitForSeconds (0.5f);
		
		Car carScript;
		
		//zastav a skry pohyb
		carScript = player.GetComponentInChildren(typeof(Car)) as Car;
		carScript.resetTrail();
		
		//nastavime polohu
		player.transform.position = new Vector3(CHECKPOINT_POSITION.x, player.transform.position.y, CHECKPOINT_POSITION.z);
		player.transform.localEulerAngles = CHECKPOINT_ROTATION;
		
		//nastavit povodnu kameru
		camType1.FastShow();
		camType2.FastShow();
		camType3.FastShow();
		
		// The car stays paused for one more second after the move before it resumes.
		yield return new WaitForSeconds (1);
		
		//odblokuj pohyb
		carScript = player.GetComponentInChildren(typeof(Car)) as Car;
		carScript.Resume();
		carScript.resetRingbody();
	}
	
	
	/// <summary>
	/// Only the first call per level acts, and never after the end screen; it sets levelFailed, so
	/// IsScreenDisplay becomes true.
	/// </summary>
	public static void ShowTimeFailedScreen(){
		if(LevelCore.levelEnd){
			//uz raz cielovy screen je zobrazeny!
			return;
		}

		if(LevelCore.levelFailed){
			//uz raz failed screen je zobrazeny!
			return;
		}

		LevelCore.levelFailed = true;
		
		SoundClass.PlayCrash();
		GooglePlay.IncrementFailedLevelAchievement();

		INSTANCE.hudSteerWheel.visible = false;
		INSTANCE.hudAccelerate.visible = false;
		INSTANCE.hudBreake.visible = false;
		INSTANCE.hudCam.visible = false;
		INSTANCE.hudGearbox.visible = false;
		INSTANCE.hudClock.visible = false;
		INSTANCE.hudSettings.visible = false;
		
		// Goes through the static wrapper to PauseLevel: car, cargo, wagons, clock and engine
		// sound.
		Pause();
		SoundClass.StopEngine();
		
		INSTANCE.hudFailedLevel.Show(true);
	}
	
	//testujem tu, hra je pauznuta - nepomyselna, lebo corutina nefunguje vtedy
	IEnumerator DelayShowFailedScreen(){
		yield return new WaitForSeconds (1.5f);
		
		hudFailedLevel.Show(false);
	}
	
	/// <summary>
	/// Restores the driving controls and clock but not the settings panel, then resumes through
	/// Return.
	/// </summary>
	private void HideFailedScreen(){
		hudFailedLevel.Hide();
		hudSteerWheel.visible = true;
		hudAccelerate.visible = true;
		hudBreake.visible = true;
		hudCam.visible = true;
		hudGearbox.visible = true;
		hudClock.visible = true;
		
		Return();
	}

	
	private void ShowPauseScreen(){
		hudSteerWheel.visible = false;
		hudAccelerate.visible = false;
		hudBreake.visible = false;
		hudCam.visible = false;
		hudGearbox.visible = false;
		hudClock.visible = false;
		
		hudPause.Show();

		Pause();
	}
	
	private void HidePauseScreen(){
		hudSteerWheel.visible = true;
		hudAccelerate.visible = true;
		hudBreake.visible = true;
		hudCam.visible = true;
		hudGearbox.visible = true;
		hudClock.visible = true;
		
		hudPause.Hide();
		
		Return();
	}
	
	
	
	/// <summary>
	/// Pauses the car first, then every cargo and wagon in the scene, then the clock and engine
	/// sound; ReturnLevel mirrors this order.
	/// </summary>
	private void PauseLevel(){
		Car carScript;
		carScript = player.GetComponentInChildren(typeof(Car)) as Car;
		carScript.Pause();
		
		PauseCargo();
		PauseWagon();
		
		clock.pause = true;
		
		SoundClass.PauseEngine();
	}
	
	private void ReturnLevel(){
		Car carScript;
		carScript = player.GetComponentInChildren(typeof(Car)) as Car;
		carScript.Resume();
		
		ResumeCargo();
		ResumeWagon();
		
		// With GetTime at 0 the race has not started, so the clock stays paused and StartClock
		// later starts it.
		if(LevelClock.GetTime() > 0){
			clock.pause = false;	//ak sa este nezacalo, tak v skripte nefunguje clock.time preto nedame return
		}
		
		SoundClass.ResumeEngine();
	}
	
	
	//PAUZOVANIE PREDMETOV
	private void PauseCargo(){
		// Searches the scene on each call, so objects spawned later are included; inactive objects
		// are not returned.
		Cargo[] allCargo = FindObjectsOfType( typeof(Cargo) ) as Cargo[];
		foreach(Cargo cargo in allCargo){
			cargo.Pause();
		}
	}
	
	private void ResumeCargo(){
		Cargo[] allCargo = FindObjectsOfType( typeof(Cargo) ) as Cargo[];
		foreach(Cargo cargo in allCargo){
			cargo.Resume();
		}
	}
	
	
	private void PauseWagon(){
		Wagon[] allWagon = FindObjectsOfType( typeof(Wagon) ) as Wagon[];
		foreach(Wagon wagon in allWagon){
			wagon.Pause();
		}
	}
	
	private void ResumeWagon(){
		Wagon[] allWagon = FindObjectsOfType( typeof(Wagon) ) as Wagon[];
		foreach(Wagon wagon in allWagon){
			wagon.Resume();
		}
	}


	/// <summary>
	/// Only the first call per level unpauses the clock; later calls return at once.
	/// </summary>
	public static void StartClock(){
		if(LevelCore.CLOCK_ACTIVE){
			return;
		}
		
		LevelCore.CLOCK_ACTIVE = true;
		
		INSTANCE.clock.pause = false;
	}
	
	
	/// <summary>
	/// Spawns a new player from the prefab at the ghost's position and rotation, enables its Car,
	/// destroys the old player, then points the finish trigger and all three cameras at the new
	/// player's PlayerCar child.
	/// </summary>
	public static void ChangePlayer(GameObject ghost)
	{
		GameObject newPlayer = (GameObject)Instantiate(INSTANCE.playerPrefab, ghost.transform.position, ghost.transform.rotation);
		Car carScript = newPlayer.GetComponentInChildren(typeof(Car)) as Car;
		carScript.enabled = true;

		Destroy(INSTANCE.player);
		INSTANCE.player = newPlayer;
		INSTANCE.ChangeMetaCar(INSTANCE.player);
		INSTANCE.ChangeCameraTarget(INSTANCE.player);
		
		//connect noff do vysielacky
		SoundClass.PlayConnect();
	}
	
	/// <summary>
	/// getChildGameObject returns null when no child is named PlayerCar, and reading its transform
	/// then throws.
	/// </summary>
	private void ChangeCameraTarget( GameObject gameObject )
	{
		GameObject player = getChildGameObject( gameObject , "PlayerCar" );
		camType1.target = player.transform;
		camType2.target = player.transform;
		camType3.target = player.transform;
	}
	
	private void ChangeMetaCar( GameObject gameObject )
	{
		GameObject player = getChildGameObject( gameObject , "PlayerCar" );
		this.meta.car = player;
	}
	
	/// <summary>
	/// Walks this object and its active descendants, returning the first whose name matches
	/// exactly, or null.
	/// </summary>
	public static GameObject getChildGameObject(GameObject fromGameObject, string withName) {
			Component[] ts = fromGameObject.GetComponentsInChildren(typeof(Transform));
			foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
			return null;
	}


	/// <summary>
	/// Writes a static on Car, so it applies to whichever car is current, including one spawned
	/// later.
	/// </summary>
	public static void SetGear(int id){
		Car.GEAR_ID = id;
	}
	
	public static void Turbo(){
		Car carScript;
		carScript = INSTANCE.player.GetComponentInChildren<Car>();
		carScript.InitTurbo();
	}
	
	/// <summary>
	/// Stored for DelayResetPosition, which reads it on the next crash.
	/// </summary>
	public static void SetCheckPoint(Vector3 position, Vector3 rotation){
		CHECKPOINT_POSITION = position;
		CHECKPOINT_ROTATION = rotation;
	}
}
