/*
 * Sets up the level chosen in the static currentLevel. Awake shows blockOut, and Start keeps only
 * levelItems[currentLevel] and destroys the others. 0.2 seconds later, the first child of
 * playerHolder is moved and rotated to playerPositions[currentLevel], the other markers are
 * deactivated, and blockOut is hidden.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {


	public GameManager mGameManager;

	/// <summary>
	/// Static; set by LevelLockManager.startLevel and raised by GameManager.nextLevel, so it
	/// carries across scene loads.
	/// </summary>
	public static int currentLevel;

	public GameObject[] playerPositions;
	public GameObject[] levelItems;
	public GameObject playerHolder;
	public  GameObject blockOut;
	void Awake()
	{
		blockOut.SetActive (true);
	}
	// Use this for initialization
	void Start () {
	
		showHideLevelItems(currentLevel);
		Invoke ("playerPosition",0.2f);
	}

	void playerPosition()
	{
		setPlayerPosition (currentLevel);
		blockOut.SetActive (false);
	}

	void showHideLevelItems(int num)
	{
		for (int a = 0; a < levelItems.Length; a++) {
		
			if (a == num)
				levelItems [a].SetActive (true);
			else
				Destroy (levelItems [a]);
		}
	}

	void setPlayerPosition(int num)

	{
		for (int a = 0; a < playerPositions.Length; a++) {
			if (a == num) {
				playerHolder.transform.GetChild (0).gameObject.transform.position = playerPositions [a].transform.position;
				playerHolder.transform.GetChild (0).gameObject.transform.rotation = playerPositions [a].transform.rotation;
			} else {
				playerPositions [a].SetActive (false);
			}
		}
	}
}
