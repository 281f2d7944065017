/*
 * Drives a level's countdown and its end screens. Start copies the static LevelTime into
 * currentTime, but Update only counts down once isGameStarted is set, by Rsetbtn or by a finished
 * rewarded video; reaching zero starts the fail path. The fail and complete paths run the same
 * timed chain: hide the controls and show a banner image, after 1 s swap it for a please-wait
 * image, and after 2 s show an interstitial together with the end dialog. Two seconds after that,
 * time() freezes play. Completing a level also pays cash and may unlock the next level in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;




public class GameplayScript : MonoBehaviour {
	
	public GameObject[] GameButtons ;
	public static bool isGameStarted ;
	public static bool isGameComplete ;
	public GameObject start;
	public GameObject vide;
	int currentBus= 1;

	public GameObject[] failanim;
	public GameObject[] companim;

	public Text TimeText ;
	/// <summary>
	/// Nothing in this class assigns it; Start only copies it into currentTime.
	/// </summary>
	public static float LevelTime;
	public GameObject ssound;
	public GameObject plzwait;
	public GameObject VideoCollide;

	float currentTime ;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;

	void Awake(){
	
	}

	void Start () {
		isGameStarted = false ;
		isGameComplete = false ;
		HideGameButtons();
		currentTime = LevelTime ;
	}
	
	public void HideGameButtons()
	{
		foreach(GameObject Button in GameButtons){
			Button.SetActive(false);
		}
	}
	
	public void ShowGameButtons()
	{
		foreach(GameObject Button in GameButtons ){
			Button.SetActive(true);
		}
		
		int Controls = PlayerPrefs.GetInt("Controls" , 1) ;

		// Mode 1 keeps indexes 0 and 1, mode 2 keeps only index 2, and mode 3 keeps none; any
		// other value leaves all three shown.
		if(Controls == 1)		GameButtons[2].SetActive(false) ;		// buttons
		else if(Controls == 2)		{							// steering
			GameButtons[1].SetActive(false) ;
			GameButtons[0].SetActive(false) ;
		}
		else if(Controls == 3)		{							// tilt
			GameButtons[1].SetActive(false) ;
			GameButtons[0].SetActive(false) ;
			GameButtons[2].SetActive(false) ;
		}
	}

	void Update () {

		// Both branches check PauseMenuScript.isGamePaused, so pausing stops the countdown and
		// also delays a timeout.
		if(isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
		{
			currentTime -= Time.deltaTime ;
			TimeText.text = ToMinuteSeconds(currentTime) ;
		}
		else if(isGameStarted && !isGameComplete  && currentTime <= 0 && !PauseMenuScript.isGamePaused){
			GameFailforAdsCalling();
			isGameComplete = true ;
		}

		// Checked every frame, so the video trigger is active only while an ad is ready.
		if (Advertisement.IsReady()) {
			VideoCollide.SetActive(true);
		}
		else{
			VideoCollide.SetActive(false);
		}
	}
	
	public void ShowGameOver()
	{
		GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
		isGameComplete = true ;
		HideGameButtons();
		GameFailDialog.SetActive(true);

		foreach(GameObject anim in failanim){
			anim.GetComponent<Animator>().SetBool("Show",true);
		}

		Invoke ("time", 2.0f);
		print ("GameOver") ;
	}
	
	public void ShowGameComplete()
	{
		GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();

		int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
		int CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
		// Example: finishing level 3 adds 3000 to the stored cash.
		AddCash(1000*CurrentLevel);

		print("CurrentLevel" + CurrentLevel);
		// Only clearing the highest unlocked level raises totalLevels, so replaying an earlier
		// level unlocks nothing.
		if (CurrentLevel == totalLevels)
		{
			totalLevels = totalLevels + 1;
			PlayerPrefs.SetInt("totalLevels", totalLevels);
		}


		
		ssound.SetActive(false);
		isGameComplete = true ;
		HideGameButtons();
		GameCompleteDialog.SetActive(true);

		foreach(GameObject anim in companim){
			anim.GetComponent<Animator>().SetBool("Show",true);
		}
		Invoke ("time", 2.0f);

	}


	public void GameFailforAdsCalling(){
		HideGameButtons();
		print("fail") ;
		GameObject.Find ("failImg").transform.GetComponent<Image> ().enabled = true;
		Invoke ("PleaseWaitImage", 1f);
		Invoke ("AdsCalling",2.0f);
		// ShowGameOver and AdsCalling share the 2 s delay, so the fail dialog comes up together
		// with the interstitial.
		Invoke ("ShowGameOver", 2.0f);
	}

	public void GameCompleteforAdsCalling(){
				
		HideGameButtons();
		GameObject.Find ("completeImg").transform.GetComponent<Image> ().enabled = true;
		Invoke ("PleaseWaitImage", 1f);
		Invoke ("AdsCalling",2.0f);
		Invoke ("ShowGameComplete", 2.0f);
	}

	public void PleaseWaitImage(){
		if (GameObject.Find ("failImg").transform.GetComponent<Image> ().enabled)
			GameObject.Find ("failImg").transform.GetComponent<Image> ().enabled = false;
		
		
		if (GameObject.Find ("completeImg").transform.GetComponent<Image> ().enabled)
			GameObject.Find ("completeImg").transform.GetComponent<Image> ().enabled = false;
		
		// Needs an object tagged Fire with a Rigidbody in the scene. Making it kinematic stops
		// physics from moving it while the end screen comes up.
		GameObject.FindGameObjectWithTag ("Fire").GetComponent<Rigidbody> ().isKinematic = true;
	
		plzwait.SetActive (true);
	}
	void AdsCalling(){
		plzwait.SetActive (false);
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}

	public void time(){
		// Called 2 s after an end dialog shows. The dialog buttons in GameCompleteScript and
		// GameFailScript set timeScale back to 1.
		Time.timeScale = 0;
	}
	void AddCash(int cashWin)
	{


		// With no stored value, GetInt returns 0, so the first reward starts from zero.
		int earnedCash = PlayerPrefs.GetInt("UserCash");

		earnedCash = earnedCash + cashWin;

		PlayerPrefs.SetInt("UserCash", earnedCash);

	}
	
	string ToMinuteSeconds(float time)
	{
		// The casts truncate, so 125.7 seconds gives 2 minutes and 5 seconds, shown as "2 : 05".
		int tempMins = ((int)time) / 60 ;						// which minute we are in
		int tempSecs = ((int)time) % 60 ;
		
		if(tempSecs < 10)		return tempMins  + " : 0" + tempSecs ;
		else			return tempMins  + " : " + tempSecs ;
	}

	public void VideoButtonClicked()
	{
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		RsetScript.video = true;
		// A zero-delay Invoke runs btn on a later frame, so RsetScript.video is true only briefly.
		Invoke ("btn", 0f);

		// Check if the the Rewarded Video placement is ready to show
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };

			Advertisement.Show("rewardedVideo",options);
		}

		
	}


	/// <summary>
	/// Only a finished rewarded video starts the level. Skipped or failed results just log and
	/// leave the start screen up.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                vide.SetActive(false);
                Time.timeScale = 1;
                isGameStarted = true;
                isGameComplete = false;
                ShowGameButtons();
                start.SetActive(false);
              
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

	public void btn(){
		RsetScript.video = false;
	}
	/// <summary>
	/// Starts play without a video, with the same steps a finished rewarded ad takes.
	/// </summary>
	public void Rsetbtn()
	{
		RsetScript.video = true;
		Invoke ("btn", 0f);
		Time.timeScale = 1;
		isGameStarted = true;
		isGameComplete = false;
		ShowGameButtons();
		start.SetActive(false);

	}
}
