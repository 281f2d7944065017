/*
 * Each frame eases this camera toward currentMount's position and rotation; setMount changes the
 * target.
 */
using UnityEngine;

public class MenuCamControl : MonoBehaviour {
	public Transform currentMount;
	public float speedFactor=0.1f;
	
	// Update is called once per frame
	void Update () {
		// A factor of 0.1 closes a tenth of the remaining gap per frame, so a gap of 10 units
		// becomes 9.
		transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
		transform.rotation = Quaternion.Slerp (transform.rotation, currentMount.rotation, speedFactor);

		}

	public void setMount(Transform newMount){
		currentMount = newMount;

		}

	}
