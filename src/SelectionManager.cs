/*
 * Runs the vehicle shop. moveLeft and moveRight step index through 0, 1 and 2 with wrap-around,
 * showing only the matching vehicle and description. vehiclesSelection stores the chosen number in
 * TruckSwitchManager.SELECTED_TRUCK and opens level selection.
 */
using UnityEngine;
public class SelectionManager : MonoBehaviour {

	public GameObject[] vehicles;
	public GameObject[] descriptions;
	public GameObject ShopScene;
	public GameObject levelSelectionScene;
	public string levelName;

	private int index;

	void Awake(){ 
		Time.timeScale = 1;
	}

	public void backToMain()
	{
		Application.LoadLevel("StartMenu");
	}

	public void vehiclesSelection(int num)
	{
		TruckSwitchManager.SELECTED_TRUCK = num;
		levelSelectionScene.SetActive (true);
		ShopScene.SetActive (false);
	}

	public void changeDiscription(int number)
	{
		for (int a = 0; a < descriptions.Length; a++) {
			if (number == a) {
				descriptions [a].SetActive (true);
			} else {
				descriptions [a].SetActive (false);
			}
		}
	}

	void showAndHide(int number)
	{
		for (int a = 0; a < vehicles.Length; a++) {
			if (number == a) {
				vehicles [a].SetActive (true);
			} else {
				vehicles [a].SetActive (false);
			}
		}
	}

	public void moveLeft()
	{
		// The bounds are fixed at 0 and 2 rather than taken from the arrays' lengths, so entries
		// past index 2 are never reached by these buttons. index starts at 0.
		if (index <= 0) {
			index = 2;
		} else {
			index--;
		}
		showAndHide (index);
		changeDiscription(index);
	}


	public void moveRight()
	{
		// Wraps from the last vehicle to the first.
		if (index >= 2) {
			index = 0;
		}
		else
		{
			index++;
		}
		showAndHide (index);
		changeDiscription(index);
	}
}
