/*
 * Drives the main-menu settings panel. Start reads the saved weather, control, day/night and sound
 * choices from PlayerPrefs and replays the matching click handler for each, so the checkmark
 * objects match the stored values. Every handler writes its own PlayerPrefs key and toggles the
 * checkmarks in its group, so restoring a choice and making one share a single path. settingbttn
 * and okbttn swap between the main menu and the settings panel, stopping time while the panel is
 * open and resuming it on close.
 */
using UnityEngine;

public class MainMenuSetting : MonoBehaviour {
    public GameObject buttonschecked,steeringchecked,tiltchecked;
    public GameObject setting;
    public GameObject mainmenu;
    public GameObject chkday, chknight;
    public GameObject chkrain,chksnow,chksunny;
    public GameObject soundON, soundOFF;
    public GameObject sound;
    void Start() {

		// The default of 3 means a first run shows sunny. A stored value outside 1–3 calls no
		// handler and leaves the checkmarks as they were laid out in the scene. Because restoring
		// goes through the click handlers, the click sound plays and each key is written back
		// during Start.
		int weather = PlayerPrefs.GetInt("weather", 3);
		if (weather == 1)
		{
			Rainclick();
		}
		else if (weather == 2)
		{
			Snowclick();
		}
		else if (weather == 3)
		{
			Sunnyclick();
		}
		int controlMode = PlayerPrefs.GetInt("Controls", 1);

        if (controlMode == 1) {
            ButtonsOptionClicked();
        }
        else if (controlMode == 2) {
            SteeringOptionClicked();
        }
        else if (controlMode == 3) {
            TiltOptionClicked();
        }
		int dayNight = PlayerPrefs.GetInt("daynight", 1);
		if (dayNight == 1)
		{
			dayclick();
		}
		else if (dayNight == 2)
		{
			nightclick();
		}
		int soundSetting = PlayerPrefs.GetInt("sound", 1);

		if (soundSetting == 1) {
			soundOnclick();
		}
		else if (soundSetting== 2) {
			soundoffclick();
		}
	}

    /// <summary>
    /// Sets Time.timeScale to 0 while the panel is open; okbttn is the path here that sets it back
    /// to 1.
    /// </summary>
    public void settingbttn()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		mainmenu.SetActive(false);
        setting.SetActive(true);
        Time.timeScale = 0;

    }
    public void okbttn()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
        setting.SetActive(false);
        mainmenu.SetActive(true);


    }

    public void soundOnclick()
    {
		// If no active object named buttonclick exists, GameObject.Find returns null and this line
		// throws before the preference is saved.
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("sound", 1);
        soundON.SetActive(true);
        soundOFF.SetActive(false);
        sound.SetActive(true);
    }

    public void soundoffclick()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("sound", 2);
        soundOFF.SetActive(true);
        soundON.SetActive(false);
        // Turning sound off also deactivates the sound object itself, not only its checkmark.
        sound.SetActive(false);
    }

    public void dayclick(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("daynight", 1);
        chkday.SetActive(true);
        chknight.SetActive(false);
		// Plays whichever active AudioSource FindObjectOfType returns, which is separate from the
		// buttonclick source above; nightclick has no matching call.
		FindObjectOfType<AudioSource> ().Play ();
    }

    public void nightclick(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("daynight", 2);
        chknight.SetActive(true);
        chkday.SetActive(false);
    }
    public void Rainclick(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 1);
        chkrain.SetActive(true);
        chksnow.SetActive(false);
        chksunny.SetActive(false);
    }

    public void Snowclick(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 2);

        chksnow.SetActive(true);
        chkrain.SetActive(false);
        chksunny.SetActive(false);
    }

    public void Sunnyclick()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 3);

        chksunny.SetActive(true);
        chkrain.SetActive(false);
        chksnow.SetActive(false);
    }
    public void ButtonsOptionClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls", 1);
        // tiltEnabled follows the mode: it is 1 only for mode 3 (tilt) and 0 for buttons and
        // steering.
        PlayerPrefs.SetInt("tiltEnabled", 0);
        buttonschecked.SetActive(true);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(false);
    }

    public void SteeringOptionClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls", 2);
        PlayerPrefs.SetInt("tiltEnabled", 0);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(true);
        tiltchecked.SetActive(false);
    }

    public void TiltOptionClicked()
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls", 3);
        PlayerPrefs.SetInt("tiltEnabled", 1);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(true);
    }
}
