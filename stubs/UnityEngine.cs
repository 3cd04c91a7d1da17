// Stand-in for the Unity engine: only what this project calls.
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
	public static implicit operator bool(Component c) => c != null;
	public GameObject gameObject;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public void SendMessage(string method) => gameObject.SendMessage(method);
}

public class MonoBehaviour : Component
{
	public static void print(object message) => Debug.Log(message);
	public void StartCoroutine(IEnumerator routine)
	{
		routine.MoveNext();
		Engine.waiting.Add(routine);
	}
}

public class Transform
{
	public Vector3 position;
	public Transform lookingAt;
	/// <summary>
	/// This only records the target, unlike Unity, which rotates the transform to face it.
	/// </summary>
	public void LookAt(Transform target) => lookingAt = target;
}

public class Collider : Component {}

public class Animation : Component
{
	public string playing;
	public void Play(string clip) => playing = clip;
}

public class NavMeshAgent : Component
{
	public bool enabled = true;
	public Vector3 destination;
	public bool isActiveAndEnabled => enabled;
	/// <summary>
	/// This is the straight-line distance to the destination, unlike Unity, which measures along
	/// the computed path.
	/// </summary>
	public float remainingDistance => Vector3.Distance(gameObject.transform.position, destination);
}

public class GameObject
{
	public string name, tag;
	public int layer;
	public bool activeSelf = true;
	public Transform transform = new();
	internal List<Component> components = new();
	public GameObject(string name)
	{
		this.name = name;
		Engine.scene.Add(this);
	}
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public void SendMessage(string method, params object[] value)
	{
		// Only non-public methods are found here, unlike Unity, which also calls public ones.
		foreach (var c in components)
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, value);
	}
}

public static class Physics
{
	public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
		Engine.scene.Where(o => o.activeSelf && (layerMask >> o.layer & 1) == 1 && Vector3.Distance(o.transform.position, position) <= radius)
			.SelectMany(o => o.components.OfType<Collider>()).ToArray();
}

public static class Debug
{
	public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Random
{
	/// <summary>
	/// The fixed seed repeats the same sequence on every run, unlike Unity, which seeds its
	/// generator differently each time.
	/// </summary>
	static System.Random rng = new(1);
	public static int Range(int min, int max) => rng.Next(min, max);
}

public class WaitForSeconds
{
	public float due;
	public WaitForSeconds(float seconds) => due = Time.time + seconds;
}

public static class Time
{
	public static float time, timeScale = 1;
}

public static class Engine
{
	public static List<GameObject> scene = new();
	internal static List<IEnumerator> waiting = new();

	public static void Frame(float deltaTime)
	{
		deltaTime *= Time.timeScale;
		Time.time += deltaTime;
		var active = scene.Where(o => o.activeSelf).ToList();
		active.ForEach(o => o.SendMessage("Update"));
		foreach (var agent in active.SelectMany(o => o.components).OfType<NavMeshAgent>().Where(a => a.enabled))
		{
			var t = agent.gameObject.transform;
			var way = agent.destination - t.position;
			t.position += way.Length() <= 3.5f * deltaTime ? way : Vector3.Normalize(way) * 3.5f * deltaTime;
		}
		foreach (var routine in waiting.Where(r => ((WaitForSeconds)r.Current).due <= Time.time).ToList())
			if (!routine.MoveNext())
				waiting.Remove(routine);
	}
}
