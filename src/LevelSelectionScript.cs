/*
 * Career level grid. Start locks all ten levels and then unlocks the first totalLevels of them. A
 * level click records the choice, shows that level's preview and enables play only if the level is
 * unlocked.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject BusSelection;
	public GameObject levelSelection;
	public GameObject MainMenu;
	public GameObject setting;

	public GameObject[] locks;
	public GameObject sound;
	public GameObject playbtn;

	public GameObject[] LVL;


	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		int soundSetting = PlayerPrefs.GetInt ("sound");		
		
		if (soundSetting == 1) {
			sound.SetActive (true);		
		}
		else{
			sound.SetActive (false);		
		}


		int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
		
		for (int i = 0; i < 10; i++) {
			locks[i].SetActive(true);
			
		}
		
		// Example: totalLevels 4 unlocks indexes 0 to 3. The i<10 bound keeps larger values inside
		// the ten locks.
		for(int i=0; i<totalLevels && i<10; i++)
			locks[i].SetActive(false);


	}
	
	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// level is zero-based and CurrentLevel one-based, so button 0 stores 1; LVL is indexed
		// back with CurrentLevel - 1.
		PlayerPrefs.SetInt("CurrentLevel", level + 1);


		int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
		int CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);

		if (CurrentLevel <= totalLevels) {
			playbtn.SetActive (true);
		}
		else{
			playbtn.SetActive (false);	
		}



		for(int i=0; i<10; i++){
			LVL[i].SetActive(false);		
		}
		CurrentLevel = CurrentLevel-1;
		LVL[CurrentLevel].gameObject.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		BGScript.BGG=true;
		Application.LoadLevel("Selection MLB");
	}

	public void Playclick()
	{
		setting.SetActive(true);

	}
}
