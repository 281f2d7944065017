/*
 * Button handlers for the level-complete dialog. Both set Time.timeScale back to 1 before loading
 * another scene, because GameplayScript's time() freezes it to 0 once the dialog is showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void NextButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        int CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        CurrentLevel = CurrentLevel + 1;
        PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);

        // Example: finishing level 10 stores 11, so the level list is skipped and the selection
        // scene loads instead.
        if (CurrentLevel  <= 10)
        {
                Application.LoadLevel("Levels");
            }
            else
            {
                // no more levles
            Application.LoadLevel("Selection MLB");

        }
       
    }

	public void HomeButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady())
			Advertisement.Show();
		Time.timeScale = 1;
		BGScript.BGG=true;
		Application.LoadLevel("Selection MLB");
	}
}
