/*
 * Logs a failed level and freezes the game by setting timeScale to 0.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	void LevelFailed ()
	{
		Debug.Log ("Level failed");
		Time.timeScale = 0;
	}
}
