/*
 * Holds only a static bool, BGG, whose value outlives scene loads.
 */
using UnityEngine;

public class BGScript : MonoBehaviour {

	public static bool BGG;
}
