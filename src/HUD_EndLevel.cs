/*
 * Runs the level-complete screen whose layout and drawing live in HUD_EndLevelSettings. Show
 * gathers the star thresholds and the stored best time, scores and saves the run, and reports it
 * to Google Play. It then reveals the screen and starts timed coroutines that light the stars and
 * show either the best time or an animated record badge. While the screen is visible, FixedUpdate
 * counts the displayed time up toward the real one.
 */
using UnityEngine;
using System.Collections;

public class HUD_EndLevel : HUD_EndLevelSettings {
	private float	timeStep;

	#region Start
	private void Start () {
		CalculateRects();	//from settings
		
		levelTime *= 60;
		timeStep  = levelTime / 100;

		
		// Adds the Google Play icon overlay by type name; SetType with no argument leaves its
		// shared static visibility off until Show turns it on.
		HUD_GooglePlayGames gp = gameObject.AddComponent("HUD_GooglePlayGames") as HUD_GooglePlayGames;
		gp.SetType();
	}
	#endregion
	
	#region Update
	private void Update(){

	}
	#endregion
	private void FixedUpdate(){
		if(!visible)
			return;
		// Counts up by a hundredth of levelTime per fixed step, then clamps; for example,
		// levelTime 50 gives steps of 0.5 and reaches 50 after about 100 steps.
		if(displayTime < levelTime){
			displayTime += timeStep;
		}else {
			displayTime  =  levelTime;
		}
	}
	#region Show
	public void Show(){
		star1Time 	= GameCore.GetLevelStarTime(1);
		star2Time 	= GameCore.GetLevelStarTime(2);
		star3Time 	= GameCore.GetLevelStarTime(3);
		
		// Read before SaveLevelResult below, so it comes from the data stored before this run.
		bestTime	= UserSettings.GetLevelTime(Settings.GetActiveLevel());

		levelTime	= LevelClock.GetTime();
		timeStep  	= levelTime / 100;

		isBestTime	= GameCore.CheckUserBestTime(levelTime);
		userStar	= GameCore.GetUserStars(levelTime);
		UserSettings.SaveLevelResult(userStar, levelTime);

		// GooglePlay
		GooglePlay.ReportScore(LevelClock.GetLongTime());
		GooglePlay.UnlockLevelAchievement();
		GooglePlay.IncrementEndLevelAchievement(GameCore.GetUserStars(levelTime));
		GooglePlay.UnlockAllStarsAchievement();
		GooglePlay.UnlockAllDayStarsAchievement();
		GooglePlay.UnlockAllNightStarsAchievement();

		Reset();

		Advertisement.ShowBanner2();
		HUD_GooglePlayGames.visible = true;

		visible = true;
		StartCoroutine(ShowStars(userStar));

		if(!isBestTime){	//standard time
			StartCoroutine(ShowBestTime());
		}

		if(isBestTime){		// badge time
			StartCoroutine(ShowBestAnimationTime());	
			GooglePlay.IncrementNewRecordAchievement();
		}
	}
	#endregion
	#region Hide
	public void Hide(){
		visible = false;
		HUD_GooglePlayGames.visible = false;

		Advertisement.HideBanner2();
	}
	#endregion
	#region ShowStars
	/// <summary>
	/// Lights the stars at 0.5 s, 1 s and 1.5 s after Show, each with a rising argument to
	/// PlayStar; with stars = 2, the third star stays empty.
	/// </summary>
	private IEnumerator ShowStars(int stars){
		yield return new WaitForSeconds(0.5f);
		if(stars > 0){
			star1 = true;
			SoundClass.PlayStar(-0.5f);
		}
		
		yield return new WaitForSeconds(0.5f);
		if(stars > 1){
			star2 = true;
			SoundClass.PlayStar(-0.25f);
		}
		
		yield return new WaitForSeconds(0.5f);
		if(stars > 2){
			star3 = true;
			SoundClass.PlayStar(0f);
		}
	}
	#endregion

	#region ShowBestTime
	private  IEnumerator ShowBestTime(){
		yield return new WaitForSeconds(3f);
		bestTimeVisible = true;
	}

	private  IEnumerator ShowBestAnimationTime(){
		yield return new WaitForSeconds(2.5f);
		badgeVisible = true;
		SoundClass.PlayNewRec();
			
		// iTween calls UpdateNewValue and TweenMoveFinished by name on this GameObject, so both
		// must stay public under these names; the value goes from 0 to 1 over 0.25 s.
		Hashtable ht = iTween.Hash("from", 0, "to", 1, "time", 0.25f, "onupdate", "UpdateNewValue", "oncomplete", "TweenMoveFinished");
		iTween.ValueTo(gameObject, ht);
	}

	public void UpdateNewValue(float newValue){

		badgeRect.x 	= Mathf.Lerp(badgeAnimationStartRect.x, badgeAnimationEndRect.x, newValue);
		badgeRect.y 	= Mathf.Lerp(badgeAnimationStartRect.y, badgeAnimationEndRect.y, newValue);
		
		badgeRect.width 	= Mathf.Lerp(badgeAnimationStartRect.width, badgeAnimationEndRect.width, newValue);
		badgeRect.height 	= Mathf.Lerp(badgeAnimationStartRect.height, badgeAnimationEndRect.height, newValue);
	}

	public void TweenMoveFinished(){

	}
	#endregion


	#region Reset
	private void Reset(){
		star1 = false;
		star2 = false;
		star3 = false;
	}
	#endregion
}
