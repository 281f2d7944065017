/*
 * On Start, assigns the chosen textures to six shared materials. It then opens the menu with only
 * MainMenu active and the bus and level selection panels hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagetScriptLB : MonoBehaviour {

    public GameObject levelSelection;
    public GameObject BusSelection;
    public GameObject MainMenu;

    public Texture mainTxr;
	public Texture mainTxr2;
	public Texture dirttexr,road,rock;
	public Material material1,material2,material3,materialrock,materialrock1,materialroad;

    
    void Awake()
    {

    }
    void Start()
    {
		// materialrock and materialrock1 both receive the same rock texture.
		material1.mainTexture = mainTxr;
		material2.mainTexture = mainTxr2;
		material3.mainTexture = dirttexr;
		materialrock.mainTexture = rock;
		materialrock1.mainTexture = rock;
		materialroad.mainTexture = road;

        BusSelection.SetActive(false);
        levelSelection.SetActive(false);
        MainMenu.SetActive(true);
    }

}
