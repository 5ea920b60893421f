/*
 * Plays the game's sound effects through one shared instance. Start registers itself as INSTANCE
 * and attaches one AudioSource per effect with its clip and volume, and the static helpers play,
 * stop or pause those sources. Every helper returns at once while there is no live instance, so
 * calls made before Start runs, or after the object is destroyed, play nothing.
 */
using UnityEngine;

public class SoundClass : MonoBehaviour 
{
	public AudioSource engineStart;
	public AudioSource engineIdle;
	public AudioSource crash;
	public AudioSource connect;
	public AudioSource gear;
	public AudioSource star;
	public AudioSource newRec;
	public AudioSource click;

	public static SoundClass INSTANCE;

	public void Start()
	{
		INSTANCE = this;
		engineStart = gameObject.AddComponent<AudioSource>();
		engineStart.playOnAwake = false;
		engineStart.volume = 0.2f;

		engineIdle = gameObject.AddComponent<AudioSource>();
		engineIdle.playOnAwake = false;
		// Idle loops while the start clip plays once; StartEngine begins both together.
		engineIdle.loop = true;
		engineIdle.volume = 0.2f;

		engineStart.clip = SoundAssets.getEngineStart();
		engineIdle.clip = SoundAssets.getEngineIdle();

		crash = gameObject.AddComponent<AudioSource>();
		crash.playOnAwake = false;
		crash.volume = 0.5f;
		crash.clip = SoundAssets.getCrash();

		connect = gameObject.AddComponent<AudioSource>();
		connect.playOnAwake = false;
		connect.volume = 1;
		connect.clip = SoundAssets.getConnect();

		gear = gameObject.AddComponent<AudioSource>();
		gear.playOnAwake = false;
		gear.volume = 1;
		gear.clip = SoundAssets.getGear();

		star = gameObject.AddComponent<AudioSource>();
		star.playOnAwake = false;
		star.volume = 1;
		star.clip = SoundAssets.getStar();

		newRec = gameObject.AddComponent<AudioSource>();
		newRec.playOnAwake = false;
		newRec.volume = 1;
		newRec.clip = SoundAssets.getNewRec();

		click = gameObject.AddComponent<AudioSource>();
		click.playOnAwake = false;
		click.volume = 1;
		click.clip = SoundAssets.getClick();
	}

	public static void SetEnginePitch(float pitch)
	{
		if(!INSTANCE) return;
		// Clamped to 0..1, which maps onto an idle pitch of 0.7..0.8. For example, 0.5 gives 0.75,
		// and 2 is clamped to 1, giving 0.8.
		if(pitch<0) pitch=0;
		if(pitch>1) pitch=1;
		if(INSTANCE.engineIdle)
			INSTANCE.engineIdle.pitch = 0.7f + 0.1f * pitch;
	}

	public static void StartEngine()
	{
		if(!INSTANCE) return;
		INSTANCE.engineStart.Play();
		INSTANCE.engineIdle.Play();
	}
	
	public static void StopEngine()
	{
		if(!INSTANCE) return;
		INSTANCE.engineStart.Stop();
		INSTANCE.engineIdle.Stop();
	}

	public static void PauseEngine()
	{
		if(!INSTANCE) return;
		// Only the looping idle is paused; the start clip is left as it is.
		INSTANCE.engineIdle.Pause();
	}

	public static void ResumeEngine()
	{
		if(!INSTANCE) return;
		INSTANCE.engineIdle.Play();
	}

	public static void PlayCrash()
	{
		if(!INSTANCE) return;
		INSTANCE.crash.Play();
	}
	
	public static void PlayConnect()
	{
		if(!INSTANCE) return;
		INSTANCE.connect.Play();
	}
		
	public static void PlayGear()
	{
		if(!INSTANCE) return;
		INSTANCE.gear.Play();
	}

	public static void PlayStar(float pitch)
	{
		if(!INSTANCE) return;
		// Pitch is not clamped here. For example, 3 gives 1.3 and 0 gives the normal pitch of 1.
		INSTANCE.star.pitch = 1 + 0.1f * pitch;
		INSTANCE.star.Play();
	}

	public static void PlayNewRec()
	{
		if(!INSTANCE) return;
		INSTANCE.newRec.Play();
	}

	public static void PlayClick()
	{
		if(!INSTANCE) return;
		INSTANCE.click.Play();
	}
}
