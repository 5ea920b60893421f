/*
 * Loads each sound clip from Resources on first request and caches it in a static field, so later
 * calls reuse the same clip.
 */
using UnityEngine;

public class SoundAssets : MonoBehaviour {
	private static AudioClip engineStart;
	private static AudioClip engineIdle;
	private static AudioClip crash;
	private static AudioClip connect;
	private static AudioClip gear;
	private static AudioClip star;
	private static AudioClip newRec;
	private static AudioClip click;
	
	public static AudioClip getEngineStart () {
		// Unity's overloaded null check is also true for a destroyed clip, so a destroyed clip is
		// loaded again.
		if(!engineStart){
			engineStart = Resources.Load( "Audio/engine_start" ) as AudioClip;
			// Keeps the clip when a scene unloads, so the static reference stays valid across
			// levels.
			DontDestroyOnLoad (engineStart);
		}
		
		return engineStart;
	}
	
	public static AudioClip getEngineIdle () {
		if(!engineIdle){
			engineIdle = Resources.Load( "Audio/engine_idle" ) as AudioClip;
			DontDestroyOnLoad (engineIdle);
		}
		
		return engineIdle;
	}
	
	public static AudioClip getCrash () {
		if(!crash){
			// The path must match the file under a Resources folder; Load returns null if no such
			// clip exists.
			crash = Resources.Load( "Audio/crash1" ) as AudioClip;
			DontDestroyOnLoad (crash);
		}
		
		return crash;
	}
	
	public static AudioClip getConnect () {
		if(!connect){
			connect = Resources.Load( "Audio/connect" ) as AudioClip;
			DontDestroyOnLoad (connect);
		}
		
		return connect;
	}
	
	public static AudioClip getGear () {
		if(!gear){
			gear = Resources.Load( "Audio/gear" ) as AudioClip;
			DontDestroyOnLoad (gear);
		}
		
		return gear;
	}
	
	public static AudioClip getStar () {
		if(!star){
			star = Resources.Load( "Audio/star" ) as AudioClip;
			DontDestroyOnLoad (star);
		}
		
		return star;
	}
	
	public static AudioClip getNewRec () {
		if(!newRec){
			newRec = Resources.Load( "Audio/new_rec" ) as AudioClip;
			DontDestroyOnLoad (newRec);
		}
		
		return newRec;
	}
	
	public static AudioClip getClick () {
		if(!click){
			click = Resources.Load( "Audio/click" ) as AudioClip;
			DontDestroyOnLoad (click);
		}
		
		return click;
	}
}
