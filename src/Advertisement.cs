/*
 * Shows Android AdMob interstitial and banner ads through static calls that all go through the one
 * component stored in INSTANCE by Start. Start sizes the ad slot from the display density,
 * initializes the controller with the ids from Settings and starts loading an interstitial, and
 * each close event starts another load. Each banner is created on its first show request and
 * tracked by loading, ready and hide-after-load flags, so a hide that arrives while it loads is
 * applied once loading finishes. showAdAfterClick counts calls and shows the interstitial on the
 * fifth.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour {

	private const string Norvodex = "";

    /// <summary>
    /// Number of showAdAfterClick calls that trigger an interstitial; showAd sets the count back to
    /// zero.
    /// </summary>
    private const int adTargetCount = 5;

	public static Advertisement INSTANCE;
    public static float DPI = 1;
    public enum AdvertisementType { Custom = 1, Banner = 2 }
    public static AdvertisementType addType = AdvertisementType.Banner;//Custom - big //Banner - standart

    /// <summary>
    /// AD_HEIGHT is set only by DetectAdHeight, so it stays 0 in the editor and off Android.
    /// </summary>
    public static float AD_WIDTH, AD_HEIGHT;

	/// <summary>
	/// Set by the loaded event and cleared when the ad opens, so showAd only shows an interstitial
	/// that has loaded and not yet been shown.
	/// </summary>
	private static bool IsInterstisialsAdReady;

	private GoogleMobileAdBanner banner1;
	private static bool Banner1IsLoading;
	private static bool Banner1IsReady;
	private static bool Banner1HideAfterLoad;
	
	private GoogleMobileAdBanner banner2;
	private static bool Banner2IsLoading;
	private static bool Banner2IsReady;
	private static bool Banner2HideAfterLoad;

	private static int adCount;

	/// <summary>
	/// INSTANCE must be set before any static Show or Hide call, since those dereference it.
	/// </summary>
	void Start () {
		INSTANCE = this;
         // In the editor nothing is set up, so DPI stays 1, addType stays Banner and AD_HEIGHT stays 0.
         if (Application.isEditor) return;

           // Must run before any banner is created, because initBanner1 reads addType to choose
           // the banner size.
           DetectAdHeight();

		Singletone<AndroidAdMobController>.instance.Init( Settings.getBannerAdId() );
		Singletone<AndroidAdMobController>.instance.SetInterstisialsUnitID(  Settings.getInterAdId() );
		Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
		Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_closed", OnInterstisialsClosed);
		Singletone<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
	
	private void OnInterstisialsLoaded(){ IsInterstisialsAdReady = true; }
	private void OnInterstisialsOpen(){ IsInterstisialsAdReady = false; }
	private void OnInterstisialsClosed(){ Singletone<AndroidAdMobController>.instance.LoadInterstitialAd(); }

   private void DetectAdHeight(){
      if (Application.platform != RuntimePlatform.Android) return;

      AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
      AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
      AndroidJavaObject windowManager = activity.Call <AndroidJavaObject> ("getWindowManager");
      AndroidJavaObject display = windowManager.Call <AndroidJavaObject> ("getDefaultDisplay");
      display.Call ("getMetrics", new object[]{metrics});
		
		float density = metrics.Get<float> ("density");
		int densityDpi = metrics.Get<int> ("densityDpi");
		int heightPix = metrics.Get<int> ("heightPixels");
		int widthPix = metrics.Get<int> ("widthPixels");
		float scaledDensity = metrics.Get<float> ("scaledDensity");
		float xdpi = metrics.Get<float> ("xdpi");
		float ydpi = metrics.Get<float> ("ydpi");

		float physicalWidth  = widthPix / xdpi;
		float physicalHeight = heightPix / ydpi;
		float physicalSize   = Mathf.Sqrt(physicalWidth * physicalWidth + physicalHeight * physicalHeight);
		
		// The checks run in rising order and each overwrites DPI, so the last threshold met wins:
		// densityDpi 480 sets 0.75, 1, 1.5, 2 and ends at 3. Below 120 DPI keeps its earlier value
		// of 1.
		if (densityDpi >= 120){
			DPI = 0.75f;
		}
		if (densityDpi >= 160){
			DPI = 1f;
		}
		if (densityDpi >= 240){
			DPI = 1.5f;
		}
		if (densityDpi >= 320){
			DPI = 2f;
		}
		if (densityDpi >= 400){
			DPI = 3f;
		}

		// The big ad's 250 units scaled by DPI plus the scaled 470 for the rest of the layout;
		// with DPI 2 and scaleY(470) at 600 this gives 1100, so a 1280-pixel screen gets the big
		// ad with AD_HEIGHT 500 and a 1024-pixel screen gets the banner with AD_HEIGHT 120.
		float neededHeight = DPI * 250 + Settings.scaleY(470);
		if (neededHeight < Screen.height){
			addType = AdvertisementType.Custom;//big
			AD_HEIGHT = DPI * 250;
		} else {
			AD_HEIGHT = DPI * 60;
			addType = AdvertisementType.Banner;//standart
		}
	}

	public void initADD(bool tablet){
}

	private void initBanner1(){
		// Repeated show requests while a load is under way return here instead of creating a
		// second banner.
		if (Banner1IsLoading) return;
		Banner1IsLoading = true;

		// The big ad is centred on screen, the standard one sits at the bottom.
		if (addType == AdvertisementType.Custom){//big
			banner1 = Singletone<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.MiddleCenter, GADBannerSize.MEDIUM_RECTANGLE);
		} else {//small
			banner1 = Singletone<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
		}
		banner1.addEventListener("on_banner_ad_loaded", OnBanner1Loaded);
		banner1.addEventListener("on_banner_ad_failed_loading", OnBanner1Failed);
	}
	
	private void OnBanner1Loaded(){
		Banner1IsReady = true;
		Banner1IsLoading = false;
		// Applies a hide that was requested while the banner was still loading.
		if (Banner1HideAfterLoad){
			HideBanner1();
			Banner1HideAfterLoad = false;
		}
	}
	
	// A failed load ends the loading, so the next show request loads the banner again.
	private void OnBanner1Failed(){ Banner1IsLoading = false; Banner1HideAfterLoad = false; }
	
	public static void ShowBanner1(){
		if (Application.platform == RuntimePlatform.Android){
			// Once ready, the existing banner is shown again; before that, the first call starts
			// loading it.
			if (Banner1IsReady) INSTANCE.banner1.Show();
			else INSTANCE.initBanner1();
		}
	}
	
	public static void HideBanner1(){
		if (Application.platform == RuntimePlatform.Android){
			// When the banner is neither ready nor loading, the hide request is dropped.
			if (Banner1IsReady){ INSTANCE.banner1.Hide(); Banner1HideAfterLoad = false; }
			else if (Banner1IsLoading) Banner1HideAfterLoad = true;
		}
	}

	private void initBanner2(){
		if (Banner2IsLoading) return;
		Banner2IsLoading = true;
		
		// Unlike banner1, this one is always the standard size at the bottom, whatever addType is.
		banner2 = Singletone<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
		banner2.addEventListener("on_banner_ad_loaded", OnBanner2Loaded);
		banner2.addEventListener("on_banner_ad_failed_loading", OnBanner2Failed);
	}
	
	private void OnBanner2Loaded(){
		Banner2IsReady = true;
		Banner2IsLoading = false;
		if (Banner2HideAfterLoad){
			HideBanner2();
			Banner2HideAfterLoad = false;
		}
	}
	
	private void OnBanner2Failed(){ Banner2IsLoading = false; Banner2HideAfterLoad = false; }
	
	public static void ShowBanner2(){
		if (Application.platform == RuntimePlatform.Android){
			if (Banner2IsReady) INSTANCE.banner2.Show();
			else INSTANCE.initBanner2();
		}
	}
	
	public static void HideBanner2(){
		if (Application.platform == RuntimePlatform.Android){
			if (Banner2IsReady){ INSTANCE.banner2.Hide(); Banner2HideAfterLoad = false; }
			else if (Banner2IsLoading) Banner2HideAfterLoad = true;
		}
	}

	public static void showAd(){
		if (Application.isEditor) return;
		// The count resets even when no interstitial is ready, so the next one needs another five
		// clicks.
		adCount = 0;
		
		if (IsInterstisialsAdReady)
		    Singletone<AndroidAdMobController>.instance.ShowInterstitialAd();
	}

   public static void showAdAfterClick(){
      if (Application.isEditor) return;
      adCount ++;
      // Calls one to four only count; the fifth calls showAd, which sets adCount to 0 and starts
      // the cycle again.
      if (adCount == adTargetCount){
         showAd();
      }
   }
}
