/*
 * Keeps the Fire-tagged rigidbody kinematic and the game buttons hidden until the objective
 * dialog's OK is pressed. OK then shows panell, marks the game started, releases the rigidbody and
 * hides the dialog through Invoke.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour
{
    public GameObject ObjectiveDialog;
    public GameObject[] Objanim;
    public GameObject panell;
   
    void Start()
    {
        // FindGameObjectWithTag returns null when no active object has the Fire tag, so this line
        // throws in that case.
        GameObject.FindGameObjectWithTag("Fire").GetComponent<Rigidbody>().isKinematic = true;
        FindObjectOfType<GameplayScript>().HideGameButtons();

    }

        // Update is called once per frame
    void Update()
    {
       
    }

    public void ShowObjectiveDialog()
    {
        FindObjectOfType<GameplayScript>().HideGameButtons();
        ObjectiveDialog.SetActive(true);
    }

    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
    }

    public void OkButtonClicked()
    {
            panell.SetActive(true); 
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        FindObjectOfType<GameplayScript>().HideGameButtons();
        GameplayScript.isGameStarted = true;
        GameObject.FindGameObjectWithTag("Fire").GetComponent<Rigidbody>().isKinematic = false;
       Invoke("HideObjectiveDialog", 0);
    }

}
