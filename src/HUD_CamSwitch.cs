/*
 * A corner button that cycles the camera between three behaviours on one Camera: SmoothFollow,
 * ZoomCam and TopCamera. Start restores the saved type from UserSettings and enables only that
 * one, using FastShow. Each press moves 1→2→3→1, saves the new type, then disables all three
 * before enabling one, so only one is active. On Android, presses come from raw touches; elsewhere
 * they come from an invisible GUI.Button over the texture.
 */
using UnityEngine;

public class HUD_CamSwitch : MonoBehaviour {
	public Texture2D backTexture;
	
	public Camera camera;
	
	private SmoothFollow camType1;
	private ZoomCam camType2;
	private TopCamera camType3;
	
	private int camType = 1;
	
	private Rect rect = new Rect(0, 985, 232, 174);
	
	public float marginRight = 20;
	private float marginBottom = 0;
	
	public Vector2 size = new Vector2(50, 50);
	
	public bool visible = true;
	
	/// <summary>
	/// Holds the fingerId of the touch that last switched cameras, or -1 when none is held down. A
	/// finger that stays down switches the camera only once.
	/// </summary>
	int fingerId = -1;
	// Use this for initialization
	void Start () {		
		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();
		rect.x = Screen.width - rect.x * LevelSettings.getScaleY();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
		rect.x -= rect.width;
		rect.y -= rect.height;
		rect.x -= marginRight * LevelSettings.getScaleY();
		rect.y -= marginBottom * LevelSettings.getScaleY();
		
		
		camType1 = camera.GetComponent("SmoothFollow") as SmoothFollow;
		camType2 = camera.GetComponent("ZoomCam") as ZoomCam;
		camType3 = camera.GetComponent("TopCamera") as TopCamera;
		
		camType = UserSettings.GetCamType();
		
		camType1.cameraEnabled = false;
		camType2.cameraEnabled = false;
		camType3.cameraEnabled = false;
		
		// Any saved type other than 1 or 2 selects TopCamera, so a stored 0 shows the top view and
		// the next press moves to 1.
		switch (camType) {
		case 1: 
			camType1.cameraEnabled = true; 
			camType1.FastShow ();
			break;
		case 2: 
			camType2.cameraEnabled = true;
			camType2.FastShow ();
			break;
		default: 
			camType3.cameraEnabled = true;
			camType3.FastShow ();
			break;
		}
	}
	
	// Update is called once per frame
	void Update()
	{		
	}
	
	void OnGUI () {
		if (!visible) {
			return;
		}
		DrawTextures();
		DrawButton();
	}
	
	void DrawTextures()
	{			
		GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width, rect.height), backTexture);		
	}
	
	void DrawButton() {		
		if (Application.platform == RuntimePlatform.Android)
		{
			int activeTouches = Input.touchCount;

			for (int i = 0; i < activeTouches; i ++) 
			{
				Touch touch = Input.GetTouch(i);
				
				// Releases are handled first, so if one finger ended and a new one began in the
				// same event, the new one can still switch.
				if (touch.phase == TouchPhase.Ended)
				{
					if (fingerId == touch.fingerId)
					{
						fingerId = -1;
					}
				}
			}
		
			for (int i = 0; i < activeTouches; i ++) 
			{
				Touch touch = Input.GetTouch(i);
				
				if (touch.phase == TouchPhase.Began)
				{
					if (fingerId == -1)
					{
						if (inRect(touch.position.x, Screen.height - touch.position.y, new Rect(rect.x, rect.y, rect.width, rect.height)))
						{
							fingerId = touch.fingerId;
							
							SoundClass.PlayGear();

							camType ++;
							if (camType == 4) {				
								camType = 1;
							}
							
							UserSettings.SetCamType(camType);
							
							camType1.cameraEnabled = false;
							camType2.cameraEnabled = false;
							camType3.cameraEnabled = false;
							
							switch (camType) {
							case 1: 
								camType1.cameraEnabled = true; 
								break;
							case 2: 
								camType2.cameraEnabled = true;
								break;
							default: 
								camType3.cameraEnabled = true;
								break;
							}						
							// Stops after one switch, so two fingers landing together advance the
							// camera by only one step.
							break;
						}
					}
				}			
			}
		}
		else
		{
			// An empty-label button over the drawn texture makes the texture clickable with the
			// mouse.
			if (GUI.Button(new Rect(rect.x, rect.y, rect.width, rect.height), string.Empty))
			{
				camType ++;
				if (camType == 4) {				
					camType = 1;
				}
				
				UserSettings.SetCamType(camType);
					
				camType1.cameraEnabled = false;
				camType2.cameraEnabled = false;
				camType3.cameraEnabled = false;
				
				SoundClass.PlayGear();

				switch (camType) {
				case 1: 
					camType1.cameraEnabled = true; 
					break;
				case 2: 
					camType2.cameraEnabled = true;
					break;
				default: 
					camType3.cameraEnabled = true;
					break;
				}
			}
		}
	}
	
	private bool inRect(float px, float py, Rect rec)
	{
		if (px < rec.x + rec.width && px > rec.x && py < rec.y + rec.height && py > rec.y) 
		{
			return true;
		}
		return false;
	}	
}
