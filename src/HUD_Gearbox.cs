/*
 * Draws a gear knob near the bottom right of the screen and flips it between two states, 1 and -1,
 * on each press, playing a sound and passing the new value to LevelCore.SetGear. Start turns the
 * offset rect into GUI pixels once. OnGUI draws the texture for the current state and polls input,
 * reading raw touches on Android.
 */
using UnityEngine;

public class HUD_Gearbox : MonoBehaviour {
	
	/// <summary>
	/// x and y are offsets from the right and bottom edges; at scale 1 on a 1920x1080 screen, Start
	/// gives x = 1920 - 124 - 20 = 1776 and y = 1080 - 495 - 460 = 125.
	/// </summary>
	private Rect		rect = new Rect(0,495,124,460);
	private float 		marginBottom = 0;	//margin bottom screen

	public float 		marginRight = 20;	//margin right screen
	private int 		gearId = 1;
	public bool 		visible = true;
	private int 		fingerId = -1;

	public Texture2D	knob1Texture;
	public Texture2D	knob2Texture;

	#region Start
	private void Start(){

		rect.width *= LevelSettings.getScaleY();
		rect.height *= LevelSettings.getScaleY();

		rect.x = Screen.width  - rect.x * LevelSettings.getScaleY();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleY();
		rect.x -= rect.width;
		rect.y -= rect.height;
		rect.x -= marginRight * LevelSettings.getScaleY();
		rect.y -= marginBottom * LevelSettings.getScaleY();

	}
	#endregion

	#region Update
	private void Update(){}
	#endregion
	
	#region OnGUI
	private void OnGUI(){
		if(!visible)
			return;

		DrawTextures();
		DrawButton();
	}
	
	#region DrawTextures
	private void DrawTextures(){
		if(gearId == 1){
			GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width, rect.height), knob1Texture);
		}else if (gearId == -1){
			GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width, rect.height), knob2Texture);
		}
	}
	#endregion
	
	#region DrawButton
	private void DrawButton(){
		if(Application.platform == RuntimePlatform.Android) {
			
			int fingers = Input.touchCount;
			// A held finger blocks new presses until its touch ends, so keeping a finger on the
			// knob does not toggle it again.
			for (int i = 0; i < fingers; i++) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Ended) {
					if(fingerId == touch.fingerId)
						fingerId = -1;
				}
			}
			for (int i = 0; i < fingers; i++) {
				
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began && fingerId == -1){
					
					// Touch y is measured from the bottom of the screen and GUI y from the top,
					// hence the flip; inRect's strict comparisons leave the edge pixels out.
					if(inRect(touch.position.x, Screen.height - touch.position.y, new Rect(rect.x, rect.y, rect.width, rect.height))){
						
						gearId *= -1;
						SoundClass.PlayGear();
						LevelCore.SetGear(gearId);
						
						fingerId = touch.fingerId;
						break;
					}
					
				}
				
			}
		}else {
			if (GUI.Button(new Rect(rect.x, rect.y, rect.width, rect.height), string.Empty)) {
				gearId *= -1;
				SoundClass.PlayGear();
				LevelCore.SetGear(gearId);
			}
		}
	}
	#endregion

	bool inRect(float px, float py, Rect rec){
		if(px < rec.x + rec.width && px > rec.x && py < rec.y + rec.height && py > rec.y){
			return true;
		}
		return false;
	}
	#endregion

	public int	getGear(){
		return gearId;
	}
}
