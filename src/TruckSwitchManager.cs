using UnityEngine;

/// <summary>
/// Keeps the truck chosen in the shop; in the level only that one of the trucks is shown.
/// </summary>
public class TruckSwitchManager : MonoBehaviour {

	public static int SELECTED_TRUCK;
	public GameObject[] trucks;

	void Awake () {
		for (int a = 0; a < trucks.Length; a++) {
			trucks [a].SetActive (a == SELECTED_TRUCK);
		}
	}
}
