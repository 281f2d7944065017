/*
 * Runs a parking stop. While the Player collider stays in this trigger, parkingImage fills; once
 * it is full, the buses snap to this spot and the view switches to the parking camera.
 * DoorOpenButtonClicked opens the doors and sends three characters along their splines, and
 * PassengerEndPosition increments the static PassengerCount as each tagged passenger arrives. At a
 * count of 3 the doors close, and three seconds later DriveBusAgain restores the main camera,
 * frees the buses, enables the final-position object for the selected bus and destroys this stop.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;

public class ParkingPositionScript : MonoBehaviour
{

    bool isInParkingPosition;
    bool isReadyTostartParking;
    public Image parkingImage;
    public GameObject MainCamera;
    public GameObject ParkingCamera;
    public GameObject[] Buses;
    public GameObject Characters;
    public GameObject OpenGateButton;
    /// <summary>
    /// Static so that PassengerEndPosition can increment it without a reference. It is shared by
    /// all instances and outlives a scene reload, which is why Start sets it back to 0.
    /// </summary>
    public static int PassengerCount;
    bool isPassengerIsInTheBus=false;
    public GameObject bus1FinalPosition;
    public GameObject bus2FinalPosition;
    public GameObject bus3FinalPosition;
    public GameObject bus4FinalPosition;
    public GameObject bus5FinalPosition;
    public GameObject[] busanim;




    // Use this for initialization
    void Start()
    {
        PassengerCount = 0;
        isPassengerIsInTheBus = false;
        isInParkingPosition = false;
        isReadyTostartParking = false;

    }

    // Update is called once per frame
    void Update()
    {
        // The fill grows by Time.deltaTime, so staying inside for about one second at normal time
        // scale takes it from 0 to 1. The next frame calls ActivateParking, whose flag stops both
        // branches from running again.
        if (isInParkingPosition && parkingImage.fillAmount < 1 && !isReadyTostartParking)
        {
            parkingImage.fillAmount += Time.deltaTime;
        }
        else if (isInParkingPosition && !isReadyTostartParking)
        {
            ActivateParking();
        }

        // isPassengerIsInTheBus, which closegateanim sets, makes this fire only once even though
        // the count stays at 3.
        if (PassengerCount == 3 && !isPassengerIsInTheBus)
        {
            closegateanim();

        }
    }

    private void closegateanim() {
       
            foreach (GameObject a in busanim)
            {
                a.GetComponent<Animator>().SetBool("close", true);
                a.GetComponent<Animator>().SetBool("open", false);
                
            }

            isPassengerIsInTheBus = true;
            Invoke("DriveBusAgain", 3);
        
    }

    private void DriveBusAgain()
    {
        foreach (GameObject a in busanim)
        {
            a.GetComponent<Animator>().SetBool("open", false);
            a.GetComponent<Animator>().SetBool("close", true);

        }
            MainCamera.SetActive(true);
        ParkingCamera.SetActive(false);

        foreach (GameObject a in Buses)
        {
            a.GetComponent<Rigidbody>().isKinematic = false;
        }
        
        int SelectedBusNo = PlayerPrefs.GetInt("SelectedBus", 1);
        // Values 1–5 each pick one final-position object; any other stored value enables none.
        if (SelectedBusNo == 1)
        {
            bus1FinalPosition.SetActive(true);
         

        }
        else if (SelectedBusNo == 2)
        {
            bus2FinalPosition.SetActive(true);
          
        }
        else if (SelectedBusNo == 3)
        {
          
            bus3FinalPosition.SetActive(true);
           
        }
        else if (SelectedBusNo == 4)
        {
         
            bus4FinalPosition.SetActive(true);
           
        }
        else if (SelectedBusNo == 5)
        {
            
            bus5FinalPosition.SetActive(true);
           
        }

        // Destroying this object also removes its trigger, so this parking sequence does not start
        // again.
        Destroy(gameObject);
    }

    private void ActivateParking()
    {

        parkingImage.fillAmount = 0;
        isReadyTostartParking = true;
        foreach (GameObject a in Buses)
        {
            // The buses take this trigger's x and z but keep their own height. They are then made
            // kinematic so physics does not move them during boarding.
            a.transform.position = new Vector3(transform.position.x, a.transform.position.y, transform.position.z);
            a.transform.rotation = transform.rotation;
            a.GetComponent<Rigidbody>().isKinematic = true;
        }

        // activating parking camera and also deactivating main camera
        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);
        OpenGateButton.SetActive(true);
       transform.GetChild(0).gameObject.SetActive(false);
    }

    public void DoorOpenButtonClicked()
    {
        foreach (GameObject a in busanim) {
            a.GetComponent<Animator>().SetBool("open", true);
        }
        // Expects a direct child named Characters with at least three children that carry
        // splineMove and Animator. Otherwise transform.Find returns null and the next access
        // throws.
        GameObject CharactersPos = transform.Find("Characters").gameObject;
        print("vv");
        CharactersPos.transform.GetChild(0).GetComponent<splineMove>().enabled = true;
        CharactersPos.transform.GetChild(1).GetComponent<splineMove>().enabled = true;
        CharactersPos.transform.GetChild(2).GetComponent<splineMove>().enabled = true;
        CharactersPos.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        CharactersPos.transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        CharactersPos.transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
        OpenGateButton.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = true;
            parkingImage.gameObject.SetActive(true);
            print("Enter" + isInParkingPosition);
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = false;
            // Leaving the trigger resets progress, so the fill starts again from 0 on the next
            // entry.
            parkingImage.fillAmount = 0;
            parkingImage.gameObject.SetActive(false);
            print("exit" + isInParkingPosition);
        }
    }
}
