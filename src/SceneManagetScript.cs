/*
 * Sets up the gameplay scene for the level saved under the PlayerPrefs key "CurrentLevel". Start
 * first hides every level object. For saved values 1 to 10 it then moves the vehicles object to
 * that level's spawn point, shows that level's object, fills the level and reward labels, and
 * writes the time limit into the static GameplayScript.LevelTime. Any other value sends the player
 * to the selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManagetScript : MonoBehaviour {
    public static bool day;
    public Text levelText;
    /// <summary>
    /// Entry n-1 is the object for level n, so level n needs at least n entries here, in spawnP and
    /// in levelTime; at most one entry is switched on by Start.
    /// </summary>
    public GameObject[] levels;
    public GameObject vehicles;
    /// <summary>
    /// Indexed like levels; only the local position and rotation of each entry are read.
    /// </summary>
    public Transform[] spawnP;
  /// <summary>
  /// Indexed like levels; the chosen entry is copied into GameplayScript.LevelTime, which is static
  /// and so is read outside this object.
  /// </summary>
  public int[] levelTime;
    public Text RewardText;
    // Use this for initialization
    void Start () {
    // Turning everything off before the switch means any level left active in the scene cannot
    // stay visible next to the chosen one.
    foreach (GameObject obj in levels) {
      obj.SetActive (false);
    }
   
      // A missing key reads as 1, so a first run starts at level 1. For example, a saved 3 uses
      // spawnP[2], levels[2] and levelTime[2], shows "Level 3" and sets the reward to "3000".
      switch (PlayerPrefs.GetInt ("CurrentLevel",1)) {
      case 1: 
        // Local values are copied, so the vehicles only land on the spawn point in world space if
        // both sit under parents with the same transform.
        vehicles.transform.localPosition = spawnP [0].transform.localPosition;
        vehicles.transform.localRotation = spawnP [0].transform.localRotation;
        levels [0].SetActive (true);
        levelText.text = "Level 1";
	    GameplayScript.LevelTime = levelTime [0];
	    // Each case sets the reward text to the level number times 1000.
	    RewardText.text = "1000";
        break;
      case 2: 
        vehicles.transform.localPosition = spawnP [1].transform.localPosition;
        vehicles.transform.localRotation = spawnP [1].transform.localRotation;
         levels [1].SetActive (true);
        levelText.text = "Level 2";
  	    GameplayScript.LevelTime = levelTime [1];
  	    RewardText.text = "2000";
        break;
    case 3: 
        vehicles.transform.localPosition = spawnP [2].transform.localPosition;
        vehicles.transform.localRotation = spawnP [2].transform.localRotation;
        levels [2].SetActive (true);
       levelText.text = "Level 3";
  	 GameplayScript.LevelTime = levelTime [2];
  	    RewardText.text = "3000";
        break;
    case 4: 
        vehicles.transform.localPosition = spawnP [3].transform.localPosition;
        vehicles.transform.localRotation = spawnP [3].transform.localRotation;
        levels [3].SetActive (true);
        levelText.text = "Level 4";
  	 GameplayScript.LevelTime = levelTime [3];
  	    RewardText.text = "4000";
        break;

      case 5: 
        vehicles.transform.localPosition = spawnP [4].transform.localPosition;
        vehicles.transform.localRotation = spawnP [4].transform.localRotation;
         levels [4].SetActive (true);
         levelText.text = "Level 5";
  	 GameplayScript.LevelTime = levelTime [4];
  	RewardText.text = "5000";
        break;
    case 6: 
        vehicles.transform.localPosition = spawnP [5].transform.localPosition;
        vehicles.transform.localRotation = spawnP [5].transform.localRotation;
         levels [5].SetActive (true);
         levelText.text = "Level 6";
  	 GameplayScript.LevelTime = levelTime [5];
  	    RewardText.text = "6000";
        break;
    case 7: 
        vehicles.transform.localPosition = spawnP [6].transform.localPosition;
        vehicles.transform.localRotation = spawnP [6].transform.localRotation;
        levels [6].SetActive (true);
        levelText.text = "Level 7";
  	 GameplayScript.LevelTime = levelTime [6];
  	    RewardText.text = "7000";
        break;
    case 8: 
        vehicles.transform.localPosition = spawnP [7].transform.localPosition;
        vehicles.transform.localRotation = spawnP [7].transform.localRotation;
        levels [7].SetActive (true);
        levelText.text = "Level 8";
	    GameplayScript.LevelTime = levelTime [7];
	    RewardText.text = "8000";
        break;
    case 9: 
        vehicles.transform.localPosition = spawnP [8].transform.localPosition;
        vehicles.transform.localRotation = spawnP [8].transform.localRotation;
        levels [8].SetActive (true);
        levelText.text = "Level 9";
	    GameplayScript.LevelTime = levelTime [8];
	    RewardText.text = "9000";
        break;
    case 10: 
        vehicles.transform.localPosition = spawnP [9].transform.localPosition;
        vehicles.transform.localRotation = spawnP [9].transform.localRotation;
        levels [9].SetActive (true);
        levelText.text = "Level 10";
	    GameplayScript.LevelTime = levelTime [9];
	    RewardText.text = "10000";
        break;


    

      // A saved 0 or 11 lands here, and the selection scene loads while all level objects are
      // still hidden.
      default:
       Application.LoadLevel ("Selection MLB");
        break;
      }

    }
	

    
	
}
