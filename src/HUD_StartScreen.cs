/*
 * Runs the start screen. On startup it may spawn the core prefab, records the active level, lays
 * out the GUI rects and loads the Google Play flag. Each GUI pass then draws the background,
 * caption and start images, with an invisible button over the start image that loads scene 1.
 */
using UnityEngine;

public class HUD_StartScreen : HUD_StartScreen_Settings
{
    public GameObject corePrefab;
    public int depth = 0;
    /// <summary>
    /// Static, so it keeps its value across scene loads and the sign-in alert below is raised at
    /// most once per app run.
    /// </summary>
    private static bool firstDisplay = true;

    void Start()
    {
        if(GameCore.firstDisplay)
        {
            Instantiate(corePrefab);
        }

        Settings.SetActiveLevel(Application.loadedLevel-2);

        CalculateRects();
        Settings.init();

        QualitySettings.vSyncCount = 0;
        HUD_GooglePlayGames gpgs = gameObject.AddComponent("HUD_GooglePlayGames") as HUD_GooglePlayGames;
        gpgs.SetType(true);
        UserSettings.LoadGOOGLE_PLAY();

        if(!UserSettings.GOOGLE_PLAY && firstDisplay)
        {
            HUD_GooglePlayGames.alertVisible = true;
            firstDisplay = false;
        }
    }

    void Update()
    {
    }

    void OnGUI()
    {
        if (!visible)
        {
            return;
        }

        GUI.depth = depth;

        Settings.hideButtons();

        GUI.DrawTexture(backgroundTextureRect, backgroundTexture);
        GUI.DrawTexture(captionRect, captionTexture);
        GUI.DrawTexture(startRect, startTexture);

        if (GUI.Button(startRect, string.Empty))
        {
            SoundClass.PlayClick();
            Application.LoadLevel(1);
        }
    }
}
