/*
 * Samples the frame rate each frame and, once enough fixed steps see it below 40, opens an Android
 * dialog offering low detail; accepting saves the setting and reloads the scene.
 */
using UnityEngine;

public class PoorPerformance : MonoBehaviour {
	private int fps = 60;
	
	private int fps_min = 40;
	private int minCount = 0;
	
	private static bool enable = true;
	
	private AndroidDialog dialog;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Inverts the smoothed frame time: 0.025 s gives 40.
		fps = (int)(1/Time.smoothDeltaTime);
	}
	
	void FixedUpdate (){
		if(PoorPerformance.enable && fps < fps_min && Settings.LOW_QUALITY_A){
			// minCount is never reset, so 60 slow steps need not be consecutive; the step after
			// the count reaches 60 opens the dialog.
			if(minCount < 60){
				minCount++;
			}else{
				ShowDialog();
			}
		}
	}
	
	void ShowDialog(){
		// The static flag survives scene reloads, so the check runs at most once per app run;
		// setLowQuailtyA also stores LOW_QUALITY_A false, blocking the check in later runs.
		PoorPerformance.enable = false;
		
		if(!dialog)
		{
			dialog = AndroidDialog.Create(string.Empty,
						"Poor performance? Change to low details?",
						"Change",
						"No, it’s OK");
						
			dialog.addEventListener( "complete", OnDialogClose );
			
			Settings.setLowQuailtyA();
		}
	}
	
	private void OnDialogClose(CEvent e){
		(e.dispatcher as AndroidDialog).removeEventListener( "complete", OnDialogClose );
		
		// The dialog result arrives as boxed data, cast through int to the result enum.
		AndroidDialogResult result = (AndroidDialogResult)(int)e.data;
		switch( result ) {
			case AndroidDialogResult.YES:
				Settings.setLowQuailty();
				Application.LoadLevel(Application.loadedLevel);
				break;
			
			case AndroidDialogResult.NO:
				break;
		}
		
		dialog = null;
	}
	
	void OnGUI(){
	}
}
