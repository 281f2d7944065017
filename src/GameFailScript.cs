/*
 * Handlers for the fail dialog. Each sets Time.timeScale back to 1, since play is frozen while the
 * dialog shows, and then loads a scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RestartButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		// Reloads the scene that is open now, so the same level restarts.
		Application.LoadLevel(Application.loadedLevel);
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
