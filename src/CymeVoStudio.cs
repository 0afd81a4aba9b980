using UnityEngine;

/// <summary>
/// Holds each level's objective text (levels 0 to 9), set in the scene; GameManager shows the current one.
/// </summary>
public class CymeVoStudio : MonoBehaviour {

	public string[] levelObjectives;
}
