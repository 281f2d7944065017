using UnityEngine;

public class PassengerEndPositionFinalPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


     void OnTriggerEnter(Collider other)
     {

         // Same as the parking counter, but feeds FinalPositionScript's static count.
         if (other.GetComponent<Collider>().tag.Equals("passengers"))
         {
             FinalPositionScript.PassengerCount++;
             other.gameObject.SetActive(false);
         }
     }
}
