/*
 * Settings panel for weather, day or night, control scheme and sound. Start reads each stored
 * choice and calls its click handler, so the check marks match PlayerPrefs. Each handler plays the
 * click sound, stores its value and shows only its own check mark. okbttn closes the other panels,
 * opens bus selection and shows soundL only while sound is on.
 */
using UnityEngine;

public class LevelSelctSetting : MonoBehaviour {
	
	public GameObject buttonschecked;
	public GameObject steeringchecked;
	public GameObject tiltchecked;
	
	public GameObject BusSelection;
	public GameObject setting;
	public GameObject LevelSelection;
	public GameObject MainMenu;

	public GameObject chkday;
	public GameObject chknight;
	public GameObject chkrain;
	public GameObject chksnow;
	public GameObject chksunny;

	public GameObject soundON;
	public GameObject soundOFF;
	public GameObject sound;
	public GameObject soundL;


	// Use this for initialization
	void Start () {

		// Both a stored 3 (sunny) and any unknown value go to Sunnyclick, which writes the key
		// back as 3.
		int weather = PlayerPrefs.GetInt ("weather", 0);
		
		if (weather == 1) {
			Rainclick();
		}
		else if (weather == 2) {
			Snowclick();
		}
		else{
			Sunnyclick();
		}

		// Any value other than 1 or 2 selects tilt, and the handler then stores 3.
		int controlMode = PlayerPrefs.GetInt("Controls", 1);					// default = 1 ;
		
		if(controlMode == 1)			ButtonsOptionClicked() ;
		else if(controlMode == 2)		SteeringOptionClicked() ;
		else					TiltOptionClicked() ;

		// Any value other than 1 counts as night and is rewritten as 2.
		int dayNight = PlayerPrefs.GetInt ("daynight", 1);
		
		if (dayNight == 1) {
			dayclick();		
		}
		else{
			nightclick();		
		}

		// Sound is stored as 1 for on and 2 for off; anything other than 1 is treated as off.
		int soundSetting = PlayerPrefs.GetInt ("sound", 1);
	

		if (soundSetting == 1) {
			soundOnclick();
		}
		else{
			soundoffclick();
		}

	}
	
	// Update is called once per frame
	void Update () {

	
	}



	public void soundOnclick()
	{
		// Start calls these handlers, so the click sound also plays for each setting when the
		// panel loads.
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("sound", 1);
		soundON.SetActive(true);
		soundOFF.SetActive(false);
		sound.SetActive (true);
	}
		public void soundoffclick()
		{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("sound", 2);
		soundOFF.SetActive(true);
		soundON.SetActive(false);
		sound.SetActive (false);
		}


	public void okbttn()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainMenu.SetActive(false);
		LevelSelection.SetActive (false);
		setting.SetActive(false);
		BusSelection.SetActive (true);

		// No default is given here, but Start has already written the key through soundOnclick or
		// soundoffclick.
		int soundSetting = PlayerPrefs.GetInt ("sound");		
		
		if (soundSetting == 1) {
			soundL.SetActive (true);		
		}
		else{
			soundL.SetActive (false);		
		}

	}



	public void dayclick()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("daynight", 1);
		chkday.SetActive (true);
		chknight.SetActive (false);
	}
	public void nightclick()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("daynight", 2);
		chknight.SetActive (true);
		chkday.SetActive (false);
	}



	public void Rainclick()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 1);
		chkrain.SetActive (true);
		chksnow.SetActive (false);
		chksunny.SetActive (false);
	}
	public void Snowclick()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 2);
		chksnow.SetActive (true);
		chkrain.SetActive (false);
		chksunny.SetActive (false);
	}
	public void Sunnyclick()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("weather", 3);
		chksunny.SetActive (true);
		chkrain.SetActive (false);
		chksnow.SetActive (false);
	}


	public void ButtonsOptionClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls" , 1) ;
		// tiltEnabled is 1 only in tilt mode and 0 in the two other modes.
		PlayerPrefs.SetInt("tiltEnabled" , 0) ;
		buttonschecked.SetActive(true) ;
		steeringchecked.SetActive(false) ;
		tiltchecked.SetActive(false) ;
	}
	
	public void SteeringOptionClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls" , 2) ;
		PlayerPrefs.SetInt("tiltEnabled" , 0) ;
		buttonschecked.SetActive(false) ;
		steeringchecked.SetActive(true) ;
		tiltchecked.SetActive(false) ;
	}
	
	public void TiltOptionClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("Controls" , 3) ;
		PlayerPrefs.SetInt("tiltEnabled" , 1) ;
		buttonschecked.SetActive(false) ;
		steeringchecked.SetActive(false) ;
		tiltchecked.SetActive(true) ;
	}
}
