/*
 * Shows or hides the failure screen laid out by its settings base, choosing the time-out caption
 * through timeV and toggling the ad banners.
 */
using UnityEngine;

public class HUD_Failed	: HUD_Failed_Settings {
	void Start () {
		CalculateRects();
	}
	
	void Update () {
	
	}

	public void Show(bool timeV = false){
		time_visible = timeV;
		visible = true;

		Advertisement.ShowBanner1();
		Advertisement.showAdAfterClick();
	}
	public void Hide(){
		visible = false;
		Advertisement.HideBanner1();
		Advertisement.HideBanner2();
	}
}
