using UnityEngine;


public class CymeVoeSuspension : MonoBehaviour {

	public GameObject wheel;
	private float number;

	void Update () {

		// Keeps this object 0.32 above the wheel's local height each frame, so it follows the
		// wheel's travel.
		number = wheel.transform.localPosition.y + 0.32f;
		transform.localPosition = new Vector3 (transform.localPosition.x, number, transform.localPosition.z);
	}
}
