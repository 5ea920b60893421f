/*
 * Draws Google Play icons for achievements, leaderboards and services and, when tapped, opens the
 * matching Google Play view, or a login alert if the user is not authenticated. SetType must run
 * before the first OnGUI: it sets the shared static visibility, builds the dimming texture, loads
 * the icons from Resources and computes every rect. Visibility and the alert flag are static, so
 * changing them affects every instance. The three private flags remember which icon opened the
 * alert, so accepting it can show that view after sign-in.
 */
using UnityEngine;

public class HUD_GooglePlayGames : MonoBehaviour {

	#region Settings
	
	private float TOP_MARGIN				= 20;
	
	//Open textures
	private Texture2D	gamesAchievementsTexture;
	private Texture2D	gamesLeaderboardsTexture;
	private Texture2D	gamesServicesTexture;
	//Open rects
	protected Rect		gamesAchievementsRect;
	protected Rect		gamesLeaderboardsRect;
	protected Rect		gamesServicesRect;
	protected Rect		gamesSignOutRect;
	//Visibility
	public int			depth				= -1;
	private Texture2D	overlayTexture;
	private Texture2D	loginTexture;
	protected Rect		loginTextureRect;
	public static bool	alertVisible		= false;
	public static bool	visible				= true;

	private bool		achievements		= false;
	private bool		services			= false;
	private bool		button				= false;

	#endregion

	void Start () {
	}
	
	public void SetType(bool startScreen = false){
		if(startScreen){
			visible = true;
		}else {
			visible = false;
		}

		// A 1x1 black texture at 80% alpha, stretched over the whole screen behind the login
		// alert.
		overlayTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		overlayTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, 0.8f));
		overlayTexture.Apply();

		// These textures must exist under a Resources folder, because their sizes are read just
		// below.
		gamesAchievementsTexture 	= Resources.Load("icon-g-achievements@2x") 		as Texture2D;
		gamesLeaderboardsTexture 	= Resources.Load("icon-g-leaderboards@2x") 		as Texture2D;
		gamesServicesTexture 		= Resources.Load("icon-g-services@2x") 			as Texture2D;

		loginTexture				= Resources.Load("login") 						as Texture2D;

		//set rects
		float top			= Settings.scaleY(TOP_MARGIN);
		
		// 3 buttons for achievements. leaderboard
		gamesAchievementsRect 	= new Rect(0, 0, Settings.scaleY(gamesAchievementsTexture.width) * 1.1f, Settings.scaleY(gamesAchievementsTexture.height) * 1.1f);
		// Achievements sits at the top right with leaderboards below it, while services and the
		// sign-out slot sit at the top left; the vertical gaps add TOP_MARGIN unscaled.
		gamesAchievementsRect.x	= Screen.width - Settings.scaleX(TOP_MARGIN) - gamesAchievementsRect.width;
		gamesAchievementsRect.y	= top;

		gamesLeaderboardsRect 	= new Rect(0, 0, Settings.scaleY(gamesLeaderboardsTexture.width) * 1.1f, Settings.scaleY(gamesLeaderboardsTexture.height) * 1.1f);
		gamesLeaderboardsRect.x	= gamesAchievementsRect.x;
		gamesLeaderboardsRect.y	= gamesAchievementsRect.y + TOP_MARGIN + gamesAchievementsRect.height;

		gamesServicesRect 		= new Rect(0, 0, Settings.scaleY(gamesServicesTexture.width) * 1.1f, Settings.scaleY(gamesServicesTexture.height) * 1.1f);
		gamesServicesRect.x		= Settings.scaleX(TOP_MARGIN);
		gamesServicesRect.y		= top;

		// user online ( sign out )
		gamesSignOutRect 		= new Rect(0, 0, Settings.scaleY(gamesServicesTexture.width) * 1.1f, Settings.scaleY(gamesServicesTexture.height) * 1.1f);
		gamesSignOutRect.x		= Settings.scaleX(TOP_MARGIN);
		gamesSignOutRect.y		= gamesServicesRect.y + TOP_MARGIN + gamesServicesRect.height;

		loginTextureRect 	= new Rect(0, 0, Settings.scaleY(loginTexture.width) * 1.5f, Settings.scaleY(loginTexture.height) * 1.5f);
		loginTextureRect.x	= Screen.width/2f - loginTextureRect.width/2;
		// With a banner ad, the dialog is centred in the height left above the ad; otherwise it is
		// centred on the full screen.
		if(Advertisement.addType == Advertisement.AdvertisementType.Banner){
			loginTextureRect.y	= (Screen.height-Advertisement.AD_HEIGHT)/2f - loginTextureRect.height/2;
		}else {
			loginTextureRect.y	= Screen.height/2f - loginTextureRect.height/2;
		}
	}

	void Update () {
	}
	
	#region OnGUI
	private void OnGUI () {		
		if (!visible) return;

		GUI.depth = depth;

		// The player's icon appears under the services button only when connected and once the
		// icon has loaded.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED  &&  Singletone<GooglePlayManager>.instance.player.icon != null)
			GUI.DrawTexture(new Rect(gamesServicesRect.x, gamesServicesRect.y + gamesServicesRect.height + Settings.scaleY(0), Settings.scaleY(200)*1.1f, Settings.scaleY(200)*1.1f), Singletone<GooglePlayManager>.instance.player.icon);


		Graphics.DrawTexture(gamesAchievementsRect, 	gamesAchievementsTexture);
		Graphics.DrawTexture(gamesLeaderboardsRect, 	gamesLeaderboardsTexture);
		Graphics.DrawTexture(gamesServicesRect, 		gamesServicesTexture);
		
		// While the login alert shows, a tap on an icon does nothing.
		if(GUI.Button(gamesServicesRect, string.Empty) && !alertVisible){
			SoundClass.PlayClick();
			if(GooglePlay.Authenticate_User == true){
				GooglePlay.ShowLeaderboard();
			}else {
				// The flags record which icon was tapped: services gives (achievements false,
				// services true), achievements gives (true, false) and leaderboards gives (false,
				// false); all three set button.
				services		= true;
				alertVisible 	= true;
				achievements	= false;
				button			= true;
			}
		}
		
		if(GUI.Button(gamesAchievementsRect, string.Empty) && !alertVisible){
			SoundClass.PlayClick();
			if(GooglePlay.Authenticate_User == true){
				GooglePlay.ShowAchievement();
			}else {
				achievements 	= true;
				services		= false;
				alertVisible 	= true;
				button			= true;
			}
		}
		
		if(GUI.Button(gamesLeaderboardsRect, 	string.Empty) && !alertVisible){
			SoundClass.PlayClick();
			if(GooglePlay.Authenticate_User == true){
				GooglePlay.ShowLevelLeaderboard();
			}else {
				services		= false;
				alertVisible 	= true;
				achievements 	= false;
				button			= true;
			}
		}

		if(alertVisible){
			Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
			Graphics.DrawTexture(loginTextureRect, loginTexture);
			// The left hit area, 15-45% across and 55-85% down the dialog, only closes the alert.
			if(GUI.Button(new Rect(loginTextureRect.x + loginTextureRect.width * 0.15f, loginTextureRect.y + loginTextureRect.height* 0.55f , loginTextureRect.width * 0.3f, loginTextureRect.height * 0.3f), string.Empty)){
				alertVisible = false;
				SoundClass.PlayClick();
			}
			// The right hit area, 50-85% across, saves the Google Play opt-in and starts sign-in.
			if(GUI.Button(new Rect(loginTextureRect.x + loginTextureRect.width * 0.5f, loginTextureRect.y + loginTextureRect.height* 0.55f , loginTextureRect.width * 0.35f, loginTextureRect.height * 0.3f), string.Empty)){
				alertVisible = false;
				SoundClass.PlayClick();
				UserSettings.GOOGLE_PLAY = true;
				UserSettings.Save();
				// button is false only when the alert was opened without one of the three icon
				// taps above, since each of them sets it.
				if(button){
					GooglePlay.InitGooglePlayAndShow(achievements, services);
				}else {
					GooglePlay.InitGooglePlayWighoutShow();
				}
			}
			// Drawn last with an empty body, it catches clicks that miss both dialog areas and
			// ignores them.
			if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty)){

			}
		}
	}
	#endregion
}
