/*
 * Returns the factor by which the current screen differs from a 1920×1200 reference, one method
 * per axis, computed fresh on each call.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour
{
	private const float orginalWidth = 1920.0f;
	private const float orginalHeight = 1200.0f;
	
	private static float scaleX = 1.0f;
	private static float scaleY = 1.0f;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static float getScaleX(){
		return Screen.width / orginalWidth;
	}
	
	public static float getScaleY(){
		return Screen.height / orginalHeight;
	}
}
