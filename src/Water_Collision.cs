using UnityEngine;

public class Water_Collision : MonoBehaviour {
	public GameObject  Game_Controller;
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The player touching the water fails the level.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{if (other.gameObject.tag == "Player") 
		{
			Game_Controller.GetComponent<GameController>().SendMessage("LevelFailed");
		}

		if (other.gameObject.tag == "Flesh") 
		{
			// Meat is deactivated, not destroyed, so it stays in the scene.
			other.gameObject.SetActive(false);
		}
	}
}
