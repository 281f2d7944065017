using UnityEngine;

public class BusSelectionScript : MonoBehaviour {

	public void BusButtonClicked(int bus)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// The button index is zero-based, while the stored SelectedBus is one-based.
		PlayerPrefs.SetInt("SelectedBus", bus + 1);
		Application.LoadLevel("Levels");
	}
}
