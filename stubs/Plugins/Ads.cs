// Stand-in for the AdMob plugin: prints "[ads] ..."; a load reports loaded (failed while offline) on a later frame, showing an interstitial reports opened, then closed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Singletone<T> where T : new() {
	public static readonly T instance = new T();
}

/// <summary>
/// Event listeners by name, shared by the ad and game service stand-ins.
/// </summary>
public class Dispatcher {
	private Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void addEventListener(string evt, Action handler){ listeners[evt] = listeners.GetValueOrDefault(evt) + handler; }
	protected void dispatch(string evt){ listeners.GetValueOrDefault(evt)?.Invoke(); }
}

public enum GADBannerSize { BANNER, MEDIUM_RECTANGLE }

public class AndroidAdMobController : Dispatcher {
	/// <summary>No network: loads report failed_loading instead of loaded.</summary>
	public static bool offline;

	public void Init(string id){ Engine.Print("[ads] init " + id); }
	public void SetInterstisialsUnitID(string id){ Engine.Print("[ads] interstitial unit " + id); }

	public void LoadInterstitialAd(){
		Engine.Print("[ads] load interstitial");
		Engine.Later(() => dispatch(offline ? "on_interstitial_ad_failed_loading" : "on_interstitial_ad_loaded"));
	}

	public void ShowInterstitialAd(){
		Engine.Print("[ads] show interstitial");
		dispatch("on_interstitial_ad_opened");
		dispatch("on_interstitial_ad_closed");
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size){ return new GoogleMobileAdBanner(size + " " + anchor); }
}

public class GoogleMobileAdBanner : Dispatcher {
	private string name;

	public GoogleMobileAdBanner(string name){
		this.name = name;
		Engine.Print("[ads] create banner " + name);
		Engine.Later(() => dispatch(AndroidAdMobController.offline ? "on_banner_ad_failed_loading" : "on_banner_ad_loaded"));
	}

	public void Show(){ Engine.Print("[ads] show banner " + name); }
	public void Hide(){ Engine.Print("[ads] hide banner " + name); }
}
