/*
 * Runs the parking finish for a level. While a collider tagged Player stays inside this trigger,
 * Update grows parkingImage's fill by the frame time. Once the fill reaches 1, ActivateParking
 * snaps each object in Buses onto this transform, makes their rigidbodies kinematic and switches
 * to the parking camera. After 1.5 s it opens the door animators and starts the first three
 * children of this object's Characters child walking along their splines. Start resets the static
 * PassengerCount to 0, and when it reaches 3, Update hands off once to GameplayScript's
 * level-complete path.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;

public class FinalPositionScript : MonoBehaviour {
	bool isInParkingPosition ;
	bool isReadyTostartParking ;
	public Image parkingImage ;
	public GameObject MainCamera ;
	public GameObject ParkingCamera ;
	public GameObject[] Buses;
	/// <summary>
	/// Nothing in this class raises the count; Update only watches for it to equal exactly 3.
	/// </summary>
	public static int PassengerCount ;
	bool isPassengerIsInTheBus ;
	public GameObject Characters ;
	public GameObject[] busanim;


	// Use this for initialization
	void Start () {
		PassengerCount = 0 ;
		isPassengerIsInTheBus = false ;
		isInParkingPosition = false ;
		isReadyTostartParking = false ;
	}
	
	// Update is called once per frame
	void Update () {
		// Fill rises by frame time, so about one second of staying parked takes it from 0 to 1.
		// isReadyTostartParking shuts off both branches once ActivateParking has run, and leaving
		// the trigger earlier resets the fill to 0.
		if(isInParkingPosition && parkingImage.fillAmount < 1.0f && !isReadyTostartParking)			parkingImage.fillAmount += Time.deltaTime ;
		else if(isInParkingPosition && !isReadyTostartParking)		ActivateParking() ;

		if(PassengerCount == 3 && !isPassengerIsInTheBus){

			DriveBusAgain();
		}
	}

	void DriveBusAgain(){
        
        // Set before the call so the PassengerCount == 3 check in Update triggers the complete
        // path only once.
        isPassengerIsInTheBus = true;
        FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();

	}

	void ActivateParking(){
		parkingImage.fillAmount = 0.0f ;
		isReadyTostartParking = true ;

		foreach(GameObject Bus in Buses){
			// Keeps each bus's own height and takes only x and z from the parking spot.
			Bus.transform.position = new Vector3(transform.position.x , Bus.transform.position.y , transform.position.z) ;
			Bus.transform.rotation = transform.rotation ;
			Bus.GetComponent<Rigidbody>().isKinematic = true ;
		}

		MainCamera.SetActive(false) ;
		ParkingCamera.SetActive(true) ;
		transform.GetChild (0).gameObject.SetActive (false);

		Invoke("DoorOpenButtonClicked", 1.50f);
	}

	public void DoorOpenButtonClicked()
	{
		foreach(GameObject Bus in busanim){
			Bus.GetComponent<Animator>().SetBool("close", false);
			Bus.GetComponent<Animator>().SetBool("open", true);
		}

		Characters.SetActive (true);
		
		GameObject CharactersPos = transform.Find ("Characters").gameObject;

		CharactersPos.transform.GetChild (0).GetComponent<splineMove> ().enabled = true;
		CharactersPos.transform.GetChild (1).GetComponent<splineMove> ().enabled = true;
		CharactersPos.transform.GetChild (2).GetComponent<splineMove> ().enabled = true;

		CharactersPos.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
		CharactersPos.transform.GetChild (1).GetComponent<Animator> ().SetBool ("walk", true);
		CharactersPos.transform.GetChild (2).GetComponent<Animator> ().SetBool ("walk", true);

	
	}




	void OnTriggerEnter(Collider other){
		if(other.GetComponent<Collider>().tag.Equals("Player")){
			isInParkingPosition = true ;
			parkingImage.gameObject.SetActive(true) ;
		}

	}

	void OnTriggerExit(Collider other){
		if(other.GetComponent<Collider>().tag.Equals("Player")){
			isInParkingPosition = false ;
			parkingImage.fillAmount = 0.0f ;
			parkingImage.gameObject.SetActive(false) ;
		}
	}
}
