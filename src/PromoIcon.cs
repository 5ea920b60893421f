/*
 * Draws three promo icons along the bottom of the screen, each with a "new" tag, and makes each
 * one an invisible button that logs an analytics event and opens its store page. All three share
 * one horizontal offset, px, which an iTween value tween slides from off-screen left to
 * LEFT_MARGIN by calling PositionUpdate each frame. ShowNext restarts that slide through the
 * static INSTANCE set in Start, and VISIBLE switches off all drawing and buttons.
 */
using System.Collections;
using UnityEngine;

public class PromoIcon : MonoBehaviour {

	private Texture2D activeTexture;
	private Texture2D activeTexture2;
	private Texture2D activeTexture3;
	private Texture2D tagTexture;
	private int ACTIVE_ID;
	private int ACTIVE_ID_2;
	private int ACTIVE_ID_3;
	private float px;

	/// <summary>
	/// Parallel to links: the same index picks an icon and its package id.
	/// </summary>
	private string[] images = new string[] { 
		"PromoIcons/tractor", 
		"PromoIcons/Boat", 
		"PromoIcons/JetSki", 
		"PromoIcons/Lumberjack" ,
		"PromoIcons/cake" ,
		"PromoIcons/burgerIco" ,
		"PromoIcons/cookie" ,
		"PromoIcons/pancake"
	};
	private string[] links = new string[] {
		"com.seltelio.tractor",
		"com.seltelio.boat",
		"com.seltelio.jetski",
		"com.seltelio.lumberjack",
		"com.seltelio.cake",
		"com.dordavik.superburgergame",
		"com.seltelio.cookie",
		"com.seltelio.pancake"
	};

	private float LEFT_MARGIN = 20;
	private float RIGHT_MARGIN = 20;
	private float size = 200;

	public int dep = 0;

	void Start(){
		INSTANCE = this;

		RIGHT_MARGIN = Screen.width - Settings.scaleX(size) - 20;
		// Starts far enough left that every icon is off-screen; the rightmost one sits at -3 icon
		// widths - 40.
		px = -Settings.scaleX(size) - Screen.width;

		ACTIVE_ID = Random.Range(0, 6);
      ACTIVE_ID = 0;
		ACTIVE_ID_2 = ACTIVE_ID + 1; if (ACTIVE_ID_2 > 6){ ACTIVE_ID_2 -= 6; }
		ACTIVE_ID_3 = ACTIVE_ID + 2; if (ACTIVE_ID_3 > 6){ ACTIVE_ID_3 -= 6; }
		activeTexture = Resources.Load(images[ACTIVE_ID]) as Texture2D;
		activeTexture2 = Resources.Load(images[ACTIVE_ID_2]) as Texture2D;
		activeTexture3 = Resources.Load(images[ACTIVE_ID_3]) as Texture2D;

		tagTexture = Resources.Load("PromoIcons/tag-new") as Texture2D;

		ShowDelay();
	}

	public static bool VISIBLE = true;
	
	void OnGUI(){
		if (!VISIBLE) return;

		// Puts the icons' bottom edge 10 pixels above the screen bottom; the height also uses
		// scaleX, so the icons stay square.
		int posY = (int)(Screen.height - 10 - Settings.scaleX(size));

		GUI.depth = dep;
		{
			// The tag is drawn overlapping the icon's top-left corner, 156 scaled units left and
			// 12 up.
			GUI.DrawTexture(new Rect(px + Settings.scaleX(size), posY, Settings.scaleX(size), Settings.scaleX(size)), activeTexture);
			GUI.DrawTexture(new Rect(
				px + Settings.scaleX(size) - Settings.scaleX(156), posY - Settings.scaleX(12),
				Settings.scaleX(198), Settings.scaleX(148)), tagTexture);
		}
		{
			// The -20 cancels LEFT_MARGIN once the tween ends at px 20, so the middle icon lands
			// exactly centred.
			GUI.DrawTexture(new Rect(px - 20 + Screen.width / 2 - Settings.scaleX(size) / 2, posY, Settings.scaleX(size), Settings.scaleX(size)), activeTexture2);
			GUI.DrawTexture(new Rect(
				px - 20 + Screen.width / 2 - Settings.scaleX(size) / 2 - Settings.scaleX(156), posY - Settings.scaleX(12),
				Settings.scaleX(198), Settings.scaleX(148)), tagTexture);
		}
		{
			// At px 20 this icon's right edge sits one icon width plus 20 pixels from the right
			// screen edge, mirroring the first icon's left edge.
			GUI.DrawTexture(new Rect(px - 20 + Screen.width - Settings.scaleX(size) - 20 - Settings.scaleX(size), posY, Settings.scaleX(size), Settings.scaleX(size)), activeTexture3);
			GUI.DrawTexture(new Rect(
				px - 20 + Screen.width - Settings.scaleX(size) - 20 - Settings.scaleX(size) - Settings.scaleX(156), posY - Settings.scaleX(12),
				Settings.scaleX(198), Settings.scaleX(148)), tagTexture);
		}

		// Each button uses its icon's rectangle with an empty label, so a tap on an icon opens its
		// page.
		if (GUI.Button(new Rect(px + Settings.scaleX(size), posY, Settings.scaleX(size), Settings.scaleX(size)), string.Empty)){
			GA.API.Design.NewEvent("Promo: " + links[ACTIVE_ID]);
			Application.OpenURL("market://details?id=" + links[ACTIVE_ID]);
		}
		if (GUI.Button(new Rect(px - 20 + Screen.width / 2 - Settings.scaleX(size) / 2, posY, Settings.scaleX(size), Settings.scaleX(size)), string.Empty)){
			GA.API.Design.NewEvent("Promo: " + links[ACTIVE_ID_2]);
			Application.OpenURL("market://details?id=" + links[ACTIVE_ID_2]);
		}
		if (GUI.Button(new Rect(px - 20 + Screen.width - Settings.scaleX(size) - 20 - Settings.scaleX(size), posY, Settings.scaleX(size), Settings.scaleX(size)), string.Empty)){
			GA.API.Design.NewEvent("Promo: " + links[ACTIVE_ID_3]);
			Application.OpenURL("market://details?id=" + links[ACTIVE_ID_3]);
		}
	}

	void Update(){
	}

	private void PositionUpdate(float xPosition){
		px = xPosition;
	}

	/// <summary>
	/// Set in Start, so ShowNext needs Start to have run first.
	/// </summary>
	static PromoIcon INSTANCE = null;

	public static void ShowNext(){
		INSTANCE.ShowNextImage();
	}

	private void ShowNextImage(){
		px = -Settings.scaleX(size) - Screen.width;
		ShowDelay();
	}

	private void ShowDelay(){
		Hashtable args = iTween.Hash();
		args.Clear();
		args.Add ("from", px);
		args.Add ("to", 0 + LEFT_MARGIN);
		args.Add ("time", 0.5f);
		args.Add ("delay", 0.5f);
		// iTween calls PositionUpdate by name on this object, so renaming that method stops the
		// slide.
		args.Add ("onupdate", "PositionUpdate");
		args.Add ("onupdatetarget",gameObject);
		args.Add ("EaseType", "easeInOutCubic");
         
		iTween.ValueTo (gameObject, args);
	}
}
