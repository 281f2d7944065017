using UnityEngine;
using UnityEngine.Advertisements;
using System;



public class GameFailedScript2 : MonoBehaviour
{

	public GameObject dia;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Player")){
			// Freezes time when the player enters. Play stays frozen until something sets
			// Time.timeScale back.
			Time.timeScale = 0.0f;
			dia.SetActive(true);
		}
	}
}
