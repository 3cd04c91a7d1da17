/*
 * Holds player health, starting at 100, and lowers it by 10 with a log on each DecreaseHealth
 * call.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public int health = 100;

	void DecreaseHealth ()
	{
		health -= 10;
		Debug.Log ("Player health: " + health);
	}
}
