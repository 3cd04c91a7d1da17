/*
 * Checks the lion's patrol, chase and attack and the two water outcomes against the stub engine.
 * Frames advances the scene in 0.25-second steps, so four frames make one second. PlayerAt places
 * the player a set distance along X from the lion. Patrolling holds while the lion's agent is
 * heading to one of its waypoints.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene_Layout;

public class GameTests
{
	NavMeshAgent agent => Lion.GetComponent<NavMeshAgent>();

	public GameTests()
	{
		// GameObject constructors add themselves to the static scene, and one test sets timeScale
		// to 0, so both are reset before each rebuild.
		Engine.scene.Clear();
		Time.timeScale = 1;
		Load();
	}

	static void Frames(int count)
	{
		while (count-- > 0)
			Engine.Frame(0.25f);
	}

	int Health => Player.GetComponent<PlayerHealth>().health;

	bool Patrolling => Lion.GetComponent<Rendom_NevMesh>().points.Any(p => p.position == agent.destination);

	void PlayerAt(float distance) => Player.transform.position = Lion.transform.position + System.Numerics.Vector3.UnitX * distance;

	[Fact]
	public void Patrols_random_waypoints()
	{
		// Select is lazy: the 200 frames, 50 seconds in all, run and are asserted only when
		// Distinct enumerates them.
		var seen = Enumerable.Range(0, 200).Select(_ => { Engine.Frame(0.25f); Assert.True(Patrolling); return agent.destination; });
		Assert.True(seen.Distinct().Count() > 1);
	}

	[Fact]
	public void Chases_under_20_and_patrols_when_nothing_within_25()
	{
		PlayerAt(22);
		Frames(2);
		Assert.True(Patrolling);
		PlayerAt(15);
		Frames(2);
		Assert.Equal(Player.transform.position, agent.destination);
		PlayerAt(5);
		Frames(2);
		PlayerAt(1000);
		Frames(40);
		Assert.True(Patrolling);
	}

	[Fact]
	public void Lion_attacks_under_8_once_a_second()
	{
		PlayerAt(5);
		// Sixteen frames are 4 seconds, and a health of 70 means three 10-point hits.
		Frames(16);
		Assert.Equal("Attack Paw", Lion.GetComponent<Animation>().playing);
		Assert.False(agent.enabled);
		Assert.Same(Player.transform, Lion.transform.lookingAt);
		Assert.Equal(70, Health);
		Lion.name = "Tiger";
		Frames(16);
		Assert.Equal(70, Health);
	}

	[Fact]
	public void Player_in_water_fails_level()
	{
		Water.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Meat_in_water_is_deactivated()
	{
		Water.SendMessage("OnTriggerEnter", Meat.GetComponent<Collider>());
		Assert.False(Meat.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}
}
