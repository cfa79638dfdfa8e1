/*
 * Runs one round of a bottle-shooting level. Start freezes time behind the start canvas until
 * startBt loads the time limit and unpauses. Each frame Update refreshes the counters, then checks
 * for completion (hits equal LevelManager.noOfBottle) or failure (time or bullets used up). Each
 * outcome sets its flag so its coroutine starts once; after one second it mutes audio, shows an
 * interstitial when the ad object exists and swaps canvases. Completion also awards stars, saves
 * the best score and advances the stored "level" index, which wraps between 0 and 24.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using GoogleMobileAds.Api;

public class LevelChange : MonoBehaviour {

	public Canvas levelComplete;
	public Canvas levelFailed;
	public Canvas mainCanvas;
	public Canvas startcanvas;
	public Canvas pauseCanvas;
	public Text bottleshoot;
	bool levelcompleteBool;
	public Text timeTXT;
	float timeremain=10;
	float second;
	float guiTime;
	float starttime;
	bool gameStart;
	/// <summary>
	/// Static, so it outlives scene reloads; Start resets it to zero.
	/// </summary>
	public static int bottleDamged=0;
	bool levelFailedBool;
	public static bool crossHairBool;
	public Grayscale grayScale;
	public Text bulletsTxt;
	int totalBullet;
	public Text levelText;
	int levelstar=0;
	public Sprite[] starSprite;
	public Image starImage;
	public Text scoreText;
	float score;
	public Text highScoreTxt;
	string scoremanage;
	float scoredisplay;
	
	
	

	void Awake(){
		RequestInterstial ();



	}
	// Use this for initialization
	void Start ()
	{   
		// Built from the stored index before completion advances it, so the best score lands under
		// the level just played, e.g. stored 2 gives "score3".
		scoremanage = "score" +(PlayerPrefs.GetInt("level") +1);
		levelText.text = "" +(PlayerPrefs.GetInt("level") + 1);
			gameStart=false;
			startcanvas.enabled = true;
		mainCanvas.enabled =false;
		bottleDamged =0;
		levelcompleteBool =false;
		levelFailedBool= false;
		starttime = Time.time;
		crossHairBool=false;
		// With timeScale at 0, deltaTime is zero and WaitForSeconds stalls until startBt sets it
		// back to 1.
		Time.timeScale = 0;



	}
	void RequestInterstial () {
		if (FindObjectOfType<GoogleMobileAdsDemoScript> ()) {
			FindObjectOfType<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		}
	}
	void ShowInterstial () {
		if (FindObjectOfType<GoogleMobileAdsDemoScript> ()) {
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
	}

	public void startBt(){
		timeremain = LevelManager.givetime;
		gameStart=true;
		mainCanvas.enabled = true;
		startcanvas.enabled = false;
		crossHairBool=true;
		Time.timeScale = 1;
		
		if (PlayerPrefs.GetInt("SoundOn") == 0) {
			AudioListener.volume = 1;

		}
		if (FindObjectOfType<SoundController>()) {
			FindObjectOfType<SoundController>().bgstart();

		}

	}

	void TimerFn(){
		if (gameStart) {
			if (levelFailedBool == false && levelcompleteBool == false) {

				guiTime = Time.time - starttime;
				timeremain -= Time.deltaTime;
				scoredisplay = timeremain;
				// Truncates toward zero, so 7.9 seconds left shows as 7.
				second = (int)timeremain;
			}
		}
		timeTXT.text = "" +second;
		bottleshoot.text = "" + bottleDamged;
	}
	// Update is called once per frame
	void Update () {
		bulletsTxt.text = "" + FindObjectOfType<weponfire> ().leftBullets;
		TimerFn ();
		levelcompleteFnction ();
		levelfailedfnction ();
	}

	void levelcompleteFnction(){
		

		// The flag is set in the same frame, so repeated frames cannot start the coroutine again.
		if (bottleDamged == LevelManager.noOfBottle && levelcompleteBool == false && levelFailedBool == false && gameStart==true) {
			
			levelcompleteBool = true;

			StartCoroutine ("waitToLevelComplete");
		} 




	}
	void levelGiveStar(){
		// timeremain stops changing once a flag is set, so this uses the finishing time: 9.5 gives
		// 2 stars. At zero or below levelstar keeps its earlier value.
		if (timeremain > 12) {
			levelstar = 3;
		} else if (timeremain > 8) {
			levelstar = 2;
		} else if (timeremain > 0) {
			levelstar = 1;
		}
		string Stars = "level_star" + (PlayerPrefs.GetInt("level") + 1);
		if (PlayerPrefs.GetInt(Stars) < levelstar) {
			PlayerPrefs.SetInt(Stars, levelstar);
		}
		starImage.sprite = starSprite [levelstar];
	}
	
	IEnumerator waitToLevelComplete(){

		yield return new WaitForSeconds(1f);
		AudioListener.volume = 0;
		ShowInterstial ();
		levelGiveStar ();
		ScoreFunction ();
		levelComplete.enabled = true;
		mainCanvas.enabled = false;
		// Runs after ScoreFunction, which therefore still reads the played level.
		if (PlayerPrefs.GetInt ("level") < 24) {
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
		} else {
			PlayerPrefs.SetInt ("level", 0);

		}
		crossHairBool=false;

	}
	void ScoreFunction(){
		float bulletg = LevelManager.noOfBullets;
		float bulletl = FindObjectOfType<weponfire> ().leftBullets;

		// Example: 9.5 seconds left, 4 of 10 bullets left, level 2 gives 95 + (5/10)*100*2 = 195.
		score = (scoredisplay *10)+ ((bulletl+1) / bulletg )*100*(PlayerPrefs.GetInt ("level") + 1);

		int ScoreX = (int)score;
		scoreText.text = "Score:   "+ ScoreX;
		if (ScoreX > PlayerPrefs.GetInt (scoremanage)) {
			PlayerPrefs.SetInt (scoremanage, ScoreX);
		} 
		highScoreTxt.text = "Best Score:   " + PlayerPrefs.GetInt (scoremanage);
		Debug.Log (PlayerPrefs.GetInt (scoremanage));
	}
	void levelfailedfnction(){
		// Runs after the completion check in the same Update, so a level completed on the frame
		// the last bullet is spent is not also failed.
		if (((timeremain <= 0) && levelcompleteBool == false && levelFailedBool == false) || ((FindObjectOfType<weponfire> ().leftBullets <= 0&&levelcompleteBool==false&&levelFailedBool==false))) {
			levelFailedBool = true;
			StartCoroutine ("waitToLevelFailed");
		}
	}

	IEnumerator waitToLevelFailed(){
	yield return new WaitForSeconds(1f);
		AudioListener.volume = 0;
		levelFailed.enabled = true;
		mainCanvas.enabled = false;
		ShowInterstial ();
		crossHairBool=false;


	}

	public void Next(){
		
		SceneManager.LoadScene("bottelmain");
	}

	public void RestartBt(){
		SceneManager.LoadScene("bottelmain");

		
	}

	/// <summary>
	/// Undoes the increment made on completion so the same level reloads; index 0 wraps back to 24.
	/// </summary>
	public void RestartBtComplete(){
		if (PlayerPrefs.GetInt ("level") > 0) {
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") - 1);
		} else {
			PlayerPrefs.SetInt ("level", 24);
		}
		SceneManager.LoadScene("bottelmain");

	}
	public void Pause(){
		crossHairBool=false;
		pauseCanvas.enabled = true;
		mainCanvas.enabled = false;
		grayScale.enabled = true;
		AudioListener.volume = 0;
		Time.timeScale = 0;
	}

	public void Resume(){
		crossHairBool=true;
		
		pauseCanvas.enabled = false;
		mainCanvas.enabled = true;
		grayScale.enabled = false;
		Time.timeScale = 1;
		// Volume is restored only when SoundOn is 0; otherwise it stays at the 0 set by Pause.
		if (PlayerPrefs.GetInt("SoundOn") == 0) {
			AudioListener.volume =1;
		}
		
	}

	public void HomeBt(){
		if (PlayerPrefs.GetInt("SoundOn") == 0) {
			AudioListener.volume = 1;
			
		}
		Time.timeScale = 0;
		SceneManager.LoadScene ("Splash");

	}
}
