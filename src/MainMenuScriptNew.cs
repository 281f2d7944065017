/*
 * Main menu controller. It starts the ads service, shows the rate prompt on every third launch and
 * switches between menu panels. The rate and exit dialogs are driven through their Animators' Show
 * and Close flags. Both Escape and the quit button open the exit dialog, which hides the menu
 * buttons until No or a rate choice restores them.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using UnityEngine.UI;


public class MainMenuScriptNew : MonoBehaviour {

	public GameObject BusSelection;
	public GameObject levelSelection;
	public GameObject MainMenu;

	public GameObject MainMenuButtons;

	public GameObject RateUsDialog;
	public GameObject ExitDialog;


	public GameObject[] Exitanim;
	public GameObject[] Objanim;

	public GameObject sound;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1 ;


		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);


		RateUsDialog.SetActive(false);
		ExitDialog.SetActive(false);
		MainMenuButtons.SetActive(true);


		
		// A counter of menu loads that starts at 1. The prompt shows when the counter is a
		// multiple of 3, which is the 3rd, 6th, 9th load and so on, until AlreadyRated is 1.
		int rateClicks = PlayerPrefs.GetInt("ShowRateDialog", 1);
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");
		
		if(alreadyRated == 0 && rateClicks % 3 == 0)
		{
			ShowRateDialog();

		}
		// Incremented after the check on every load, whether the prompt showed or not.
		rateClicks++;
		
		PlayerPrefs.SetInt("ShowRateDialog", rateClicks);
		
	}
	
	public void FreeModeButtonClicked()
	{
		// Free play goes straight to environment selection without choosing a level.
		PlayerPrefs.SetInt("ModeSelection" , 0) ;		// set the mode as free play mode
		Application.LoadLevel("Environment Selection");

	}

	public void PlayButtonClicked()
	{
		PlayerPrefs.SetInt("ModeSelection" , 1) ;		// set the mode as career mode
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		BusSelection.SetActive(false) ;
		MainMenu.SetActive(false) ;
		levelSelection.SetActive(true) ;


	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ShowExitDialog();
		
		}		
	}
	
	public void ShowRateDialog()
	{
		// Turning the panel off before on gives its components a fresh enable even if it was
		// already active.
		RateUsDialog.SetActive(false);
		RateUsDialog.SetActive(true);
		MainMenuButtons.SetActive(false);
	}
	
	public void LikeButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Stored before the store opens, so Start stops showing the prompt from then on.
		PlayerPrefs.SetInt("AlreadyRated", 1);
		RateUsDialog.SetActive(false);
		foreach(GameObject anim in Objanim){
			anim.GetComponent<Animator>().SetBool("Show", false);
			anim.GetComponent<Animator>().SetBool("Close", true);
		}
		MainMenuButtons.SetActive(true);
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cargame");
	}
	
	public void LaterButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		foreach(GameObject anim in Objanim){
			anim.GetComponent<Animator>().SetBool("Show", false);
			anim.GetComponent<Animator>().SetBool("Close", true);
		}
		MainMenuButtons.SetActive(true);
	}
	
	
	public void ShowExitDialog()
	{
		ExitDialog.SetActive(false) ;			// fix the 2x problem of PannelScale Up
		
		ExitDialog.SetActive(true) ;
		// The dialog's Show animation is set either way; an ad plays over it only when one is
		// ready.
		if(Advertisement.IsReady())
		{
			Advertisement.Show() ;

			foreach(GameObject anim in Exitanim){
				anim.GetComponent<Animator>().SetBool("Show", true);
				anim.GetComponent<Animator>().SetBool("Close", false);
			}
		}
		else{
			foreach(GameObject anim in Exitanim){
				anim.GetComponent<Animator>().SetBool("Show", true);
				anim.GetComponent<Animator>().SetBool("Close", false);
			}
		}
		foreach(GameObject anim in Exitanim){
			anim.GetComponent<Animator>().SetBool("Show", true);
			anim.GetComponent<Animator>().SetBool("Close", false);
		}
		MainMenuButtons.SetActive(false) ;
	}
	
	public void YesButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Application.Quit has no effect when running in the editor.
		Application.Quit() ;
	}
	
	public void NoButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

		// Only flips the animator flags and restores the buttons; ExitDialog stays active until
		// ShowExitDialog toggles it again.
		foreach(GameObject anim in Exitanim){
			anim.GetComponent<Animator>().SetBool("Close", true);
			anim.GetComponent<Animator>().SetBool("Show", false);
		}
		MainMenuButtons.SetActive(true) ;
	}
	
	
//========== user input and output methords
	public void QuitButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		ShowExitDialog() ;
	}
	
	public void MoreAppsButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	
	public void Promotion(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.busgame");
	}
}
