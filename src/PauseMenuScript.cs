/*
 * Handles the in-game pause menu. Pausing hides the game buttons, sets isGamePaused, plays the
 * dialog's show animation, schedules the time freeze and shows an ad if one is ready. Resume
 * reverses these steps, while restart and home clear the pause state and reset the time scale
 * before loading a scene.
 */
using UnityEngine;
using EVP;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class PauseMenuScript : MonoBehaviour {
    public GameObject PauseDialog;
    /// <summary>
    /// Public and static, so it can be read without a reference to this component.
    /// </summary>
    public static bool isGamePaused;
      
    public GameObject[] pauseanim;
    public GameObject startEngin;
    public GameObject buttonschecked, steeringchecked, tiltchecked;
    int busNo;
    public static bool ok;
    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void ShowPauseDailog()
    {
        
        PauseDialog.SetActive(true);
        foreach (GameObject a in pauseanim)
        {
            print("pauseAnim");
            a.GetComponent<Animator>().SetBool("Show", true);
            a.GetComponent<Animator>().SetBool("Close", false);

        }
       
        // Time stops two seconds later so the show animation can play first; resuming within that
        // window cancels it.
        Invoke("time", 2);

      
    }
    public void time() {
        Time.timeScale = 0;
    }

    public void HidePauseDialog()
    {
        // The time scale is restored before the Invoke below because Invoke runs on scaled time
        // and would never fire at 0.
        Time.timeScale = 1;
        CancelInvoke("time");
        foreach (GameObject a in pauseanim)
        {
            a.GetComponent<Animator>().SetBool("Close", true);
            a.GetComponent<Animator>().SetBool("Show", false);

        }
        Invoke("dia",.5f);
      

    }
    public void dia() {
        PauseDialog.SetActive(false);
    }

    public void PauseButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		FindObjectOfType<GameplayScript>().HideGameButtons();
		isGamePaused = true;
        print("PauseButtonClicked");
        ShowPauseDailog();
        print(Time.timeScale);
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ResumeButtonClicked()
    {
        HidePauseDialog();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		FindObjectOfType<GameplayScript>().ShowGameButtons();
		GameplayScript.isGameStarted = true;
		isGamePaused = false;
      
        	// When the static ok flag is set, resuming also hides startEngin.
        	if (ok)
        	{
            		startEngin.SetActive(false);
        	}
            }

            public void RestartButtonClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        // Loading a scene does not reset Time.timeScale, so it is set to 1 first.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {

		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        Time.timeScale = 1;
        BGScript.BGG = true;
        Application.LoadLevel("Selection MLB");
    }
}
