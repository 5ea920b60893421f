/*
 * Draws a tappable square in the bottom-right corner and, on the first tap, passes this GameObject
 * to LevelCore.ChangePlayer, then destroys this component and its GameObject. Start converts the
 * inspector rect into GUI pixels once. OnGUI then draws and polls it on each GUI pass, unless it
 * is hidden or LevelCore.IsScreenDisplay() is true. Android reads raw touches, and other platforms
 * use a GUI button.
 */
using UnityEngine;

public class HUD_Dock : MonoBehaviour {
	public Texture2D	backTexture;

	/// <summary>
	/// The inspector x and y are offsets inward from the right and bottom screen edges, not
	/// positions; Start rewrites all four values into GUI pixels.
	/// </summary>
	public Rect			rect = new Rect(0,0,100,100);
	public float 		marginRight = 20;	//margin right screen
	public float 		marginBottom = 20; 	//margin bottom screen
	public bool 		visible = true;
	private int 		fingerId = -1;

	#region Start
	private void Start(){

		rect.width *= LevelSettings.getScaleX();
		rect.height *= LevelSettings.getScaleX();

		// Example at scale 1 on a 1280x720 screen with the defaults: x = 1280 - 0 - 100 - 20 =
		// 1160 and y = 720 - 0 - 100 - 20 = 600.
		rect.x = Screen.width  - rect.x * LevelSettings.getScaleX();
		rect.y = Screen.height - rect.y * LevelSettings.getScaleX();
		rect.x -= rect.width;
		rect.y -= rect.height;
		rect.x -= marginRight;
		rect.y -= marginBottom;
	}
	#endregion

	#region Update
	private void Update(){}
	#endregion
	
	#region OnGUI
	private void OnGUI(){
		if(!visible)
			return;

		if(LevelCore.IsScreenDisplay())
			return;

		DrawTextures();
		DrawButton();
	}
	#region DrawTextures
	private void DrawTextures(){
		// Back overlay
		GUI.DrawTexture(rect, backTexture); 
	}
	#endregion
	#region DrawButton
	private void DrawButton(){
		if(Application.platform == RuntimePlatform.Android) {
			
			int fingers = Input.touchCount;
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
					
					if(inRect(touch.position.x, Screen.height - touch.position.y, new Rect(rect.x, rect.y, rect.width, rect.height))){
						fingerId = touch.fingerId;
						ShowPlayer();
					}
					
				}
				
			}
		}else {
			if (GUI.Button(rect, string.Empty)) {
				ShowPlayer();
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
	private void ShowPlayer(){
		LevelCore.ChangePlayer(gameObject);
		Destroy(this);
		Destroy(gameObject);
	}
	#endregion
}
