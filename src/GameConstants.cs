/*
 * Static values shared by any script, starting as 1, false and false.
 */
using UnityEngine;
using UnityEngine.UI;


public static class GameConstants {
	
	public static int enviormentNo = 1 ;
	public static bool animalPicked  = false ;
	public static bool soomlaInit  = false ;

}
