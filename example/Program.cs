/*
 * Builds the scene with Load, then steps it in 0.25-second frames until time stops. Each frame,
 * the player walks 0.5 units toward the lion while it is farther than 6 away. Once health falls to
 * 80 the meat is sent into the water, and at 70 the player is sent in, which the tests show sets
 * timeScale to 0 and ends the loop. Positions and the lion's current animation are logged at each
 * whole second.
 */
using System.Linq;
using UnityEngine;
using static Scene_Layout;

Load();
var player = Player.transform;
var lion = Lion.transform;
var health = Player.GetComponent<PlayerHealth>();
while (Time.timeScale > 0)
{
	if (Vector3.Distance(player.position, lion.position) > 6)
		player.position += Vector3.Normalize(lion.position - player.position) * 0.5f;
	if (health.health <= 80)
		Water.SendMessage("OnTriggerEnter", Meat.GetComponent<Collider>());
	if (health.health <= 70)
		Water.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
	Engine.Frame(0.25f);
	if (Time.time % 1 == 0)
		Debug.Log($"t={Time.time} player={player.position} lion={lion.position} {Lion.GetComponent<Animation>().playing} meat={Meat.activeSelf}");
}

public static class Scene_Layout
{
	public static GameObject Lion, Player, Water, Meat;

	public static void Load()
	{
		var controller = new GameObject("GameController");
		controller.AddComponent<GameController>();
		Player = new GameObject("Player") { tag = "Player", layer = 11 };
		Player.transform.position = Vector3.UnitX * 60;
		Player.AddComponent<Collider>();
		Player.AddComponent<PlayerHealth>();
		Lion = new GameObject("Lion_LP");
		Lion.AddComponent<NavMeshAgent>();
		Lion.AddComponent<Animation>();
		var animal = Lion.AddComponent<Rendom_NevMesh>();
		animal.points = new Vector3[] { new(10, 0, 0), new(-10, 0, 5), new(0, 0, -10) }.Select(p => new Transform { position = p }).ToArray();
		animal.player_ = Player;
		animal.PlayerPoint_ = Player.transform;
		// Start is sent by hand because Engine.Frame only ever sends Update.
		Lion.SendMessage("Start");
		Water = new GameObject("Water");
		Water.AddComponent<Water_Collision>().Game_Controller = controller;
		Meat = new GameObject("Meat") { tag = "Flesh" };
		Meat.AddComponent<Collider>();
	}
}
