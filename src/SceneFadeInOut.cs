/*
 * Draws a full-screen black texture whose alpha rises from 0 to 1 and back over twice the
 * duration, then turns itself off.
 */
using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour {
	
	private Texture2D fadeTexture;
	
	private Color alphaColor = new Color();
	
	private float alpha;
	
	/// <summary>
	/// GUI drawn at a lower depth appears in front, so the overlay covers other GUI.
	/// </summary>
	private int guiDepth = -1000;
	private float duration = 0.5f;
	
	private bool fadeActive = false;
	private float startTime;
	
	void Start ()
	{
        fadeTexture = new Texture2D(1, 1);
        fadeTexture.SetPixel(0, 0, Color.black);
        fadeTexture.Apply();
    }

    public void OnGUI ()
	{
		// Nothing is drawn while alpha is zero, which is the state outside a fade.
		if(alpha == 0){
			return;
		}
		
		//aktualizuj alpha
		alphaColor.a = alpha;
		
        GUI.color = alphaColor;
        GUI.depth = guiDepth;

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
    }
	
	void Update () {
		if(!fadeActive)
			return;
		
		// PingPong climbs for one duration and falls back for the next: with duration 0.5, alpha
		// is 0.5 at 0.25 s, 1 at 0.5 s and 0.5 at 0.75 s.
		float t = Mathf.PingPong(Time.time - startTime, duration) / duration;
		alpha = t;
	}
	
	public void FadeInFadeOut(){
		Debug.Log("FadeInFadeOut");
		
		startTime = Time.time;
		alpha = 0.0f;
		
		fadeActive = true;
		
		StartCoroutine(EndFade());
	}
	
	IEnumerator EndFade(){
		// Waits both halves of the ping-pong, then clears the overlay so the next frame after the
		// fade draws nothing.
		yield return new WaitForSeconds (duration * 2.0f);
		
		fadeActive = false;
		alpha = 0.0f;
	}
}
