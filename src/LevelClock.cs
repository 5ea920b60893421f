using UnityEngine;

/// <summary>
/// The level's time in seconds, counted while not paused. Static, so the HUD reads it without a
/// reference; a new level starts it at 0.
/// </summary>
public class LevelClock : MonoBehaviour {
	public bool pause;
	
	private static float time;
	
	void Start () {
		time = 0;
	}
	
	void Update () {
		if (pause) {
			return;
		}
		time += Time.deltaTime;
		if (GetAvailableTime() == 0) {
			LevelCore.ShowTimeFailedScreen();
		}
	}
	
	public static float GetTime() {
		return time;
	}
	
	public static long GetLongTime() {
		return (long)(time * 1000);
	}
	
	/// <summary>
	/// The level's one-star time less the elapsed time, never below 0.
	/// </summary>
	public static float GetAvailableTime() {
		float left = GameCore.GetLevelStarTime(1) - time;
		return left > 0 ? left : 0;
	}
}
