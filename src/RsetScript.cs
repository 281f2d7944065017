using UnityEngine;

public class RsetScript : MonoBehaviour
{
    /// <summary>
    /// Static checkpoint pose shared across instances: the pose where the level starts, recorded in
    /// Start.
    /// </summary>
    public static Vector3 chkPointP;
    public static Quaternion chkPointR;
    public GameObject Busses;
    public static bool rset;
    public GameObject dia;
    public GameObject collide;
        // Use this for initialization
        void Start()
    {
        video = false;
        chkPointP = transform.position;
        chkPointR = transform.rotation;
    }

    public static bool video = false;
        // Update is called once per frame
        void Update()
    {
        // While video stays true this runs every frame, re-snapping to the checkpoint and
        // scheduling isk again each time.
        if (video) {
            print("video");
            
            GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = false;
            transform.position = chkPointP;
            transform.rotation = chkPointR;
            GameObject.FindGameObjectWithTag("Fire").GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = false;
            // GameObject.Find only finds active objects, so once the monster cars are gone this
            // lookup returns null and there is nothing left to hide.
            GameObject.Find("Monster Cars")?.SetActive(false);
            Invoke("isk",.5f);
    }
    }
    public void isk() {
        collide.SetActive(true);
        Busses.SetActive(true);
        GameObject.FindGameObjectWithTag("Fire").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = true;
    }
    public void no() {
        // Declining restores normal time and closes the dialog without resetting.
        Time.timeScale = 1;
        collide.SetActive(false);
        dia.SetActive(false);

    }

}
