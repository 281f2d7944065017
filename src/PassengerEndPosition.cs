using UnityEngine;

public class PassengerEndPosition : MonoBehaviour {
    public GameObject cha;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


     void OnTriggerEnter(Collider other)
     {

         // Each passenger counts once because it is deactivated on arrival.
         if (other.GetComponent<Collider>().tag.Equals("passengers"))
         {
             ParkingPositionScript.PassengerCount++;
             other.gameObject.SetActive(false);
         }
     }
}
