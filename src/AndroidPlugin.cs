using System;
using System.IO;
											
using UnityEngine;

public class AndroidPlugin : MonoBehaviour {

	public static string LAST_SCREEN_NAME = null;
	public static string LAST_SCREEN_FILE_NAME = null;
	public static string LAST_SCREEN_DIR_NAME = null;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

   public static void showAlert(string ObjectName, string FunctionName, string AlertTitle, string AlertMessage, string PositiveButton, string NegativeButton){
      // In the editor, the message is only logged and no native call is made.
      if (Application.isEditor){ Debug.Log("AlertMessage " + AlertMessage); return; }
      AndroidJavaClass pluginClass = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
      pluginClass.CallStatic("showAlert", new object[]{ObjectName, FunctionName, AlertTitle, AlertMessage, PositiveButton, NegativeButton});
   }

   public static void showShare(string title, string body, string dir, string imageName){
      AndroidJavaClass pluginClass = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
      pluginClass.CallStatic("share", new object[]{title, body, dir, imageName});
   }

   public static void screenToGallery(string dir, string imageName){
		 string oldPath = Path.Combine(dir, imageName);
		 // The timestamp is month, day, year, then hour in 24-hour form, minute and second.
		 string newFileName = "Egg_Screenshot_" + DateTime.Now.ToString("MMddyyyyHHmmss") + ".png";
		 string newPath = "/sdcard/EasterEgg3DMaker/" + newFileName;
		 // These are set before the move, even when no source file exists.
		 LAST_SCREEN_NAME = newPath;
		 LAST_SCREEN_FILE_NAME = newFileName;
		 LAST_SCREEN_DIR_NAME = "/sdcard/EasterEgg3DMaker/";
		 if (System.IO.File.Exists(oldPath)){
			// The folder is made on first use; File.Move throws if a file with that name already exists.
			Directory.CreateDirectory(LAST_SCREEN_DIR_NAME);
			System.IO.File.Move(oldPath, newPath);
		 }
   }

   public static void showToast(string toast){
      AndroidJavaClass pluginClass = new AndroidJavaClass("my.android.game.AdMobUnityActivity");
      pluginClass.CallStatic("showToast", new object[]{toast});
   }
}
