// Stand-in for the Unity engine, not Unity: what src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space, LeftArrow, RightArrow, UpArrow, LeftShift }

[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent (Type type) : Attribute
{
	public Type type = type;
}

public struct Vector2 (float x, float y)
{
	public float x = x, y = y;
	public static Vector2 down => new (0, -1);
	public static Vector2 operator * (Vector2 v, float f) => new (v.x * f, v.y * f);
}

public struct Vector3 (float x, float y, float z)
{
	public float x = x, y = y, z = z;
}

public struct Quaternion
{
	public static Quaternion identity;
}

public static class Mathf
{
	/// <summary>
	/// Math.Clamp throws when min exceeds max, where Unity's Mathf.Clamp returns a value instead.
	/// </summary>
	public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
}

public static class Random
{
	public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
}

public static class Time
{
	public static float time, deltaTime;
}

public static class Debug
{
	public static void Log (object message) => Console.WriteLine (message);
}

public static class Application
{
	public static string loadedLevelName;
	public static bool quit;
	/// <summary>
	/// Loading a level here only records its name, while Unity would load the named scene.
	/// </summary>
	public static void LoadLevel (string name) => loadedLevelName = name;
	public static void Quit () => quit = true;
}

public static class Input
{
	static KeyCode[] held = { }, before = held;
	public static void Hold (params KeyCode[] keys) => (before, held) = (held, keys);
	public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !before.Contains (key);
	/// <summary>
	/// The axis name is ignored. Only held arrow keys count, giving exactly 1, -1 or 0 with none of
	/// the smoothing of Unity's Input.GetAxis.
	/// </summary>
	public static float GetAxis (string axis) => held.Contains (KeyCode.RightArrow) ? 1 : held.Contains (KeyCode.LeftArrow) ? -1 : 0;
}

public class Object
{
	internal float due = float.MaxValue;

	public static void Destroy (Object obj, float t = 0) => obj.due = Math.Min (obj.due, Time.time + t);

	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new (original.name + "(Clone)") { tag = original.tag, components = original.components.ConvertAll (c => (Component)c.MemberwiseClone ()) };
		copy.components.ForEach (c => c.gameObject = copy);
		copy.transform.position = position;
		return copy;
	}
}

public class GameObject : Object
{
	public string name, tag = "Untagged";
	public bool activeSelf = true;
	public List<Component> components = new ();
	public Transform transform => GetComponent<Transform> ();

	public GameObject (string name)
	{
		this.name = name;
		AddComponent<Transform> ();
		PlayerLoop.scene.Add (this);
	}

	public void SetActive (bool value) => activeSelf = value;
	public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);
	public static GameObject Find (string name) => PlayerLoop.scene.Find (o => o.activeSelf && o.name == name);

	public T AddComponent<T> () where T : Component, new ()
	{
		T c = new () { gameObject = this };
		components.Add (c);
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
	public Vector3 position, localScale = new (1, 1, 1);
	public Quaternion rotation;
	public void Translate (Vector2 v) => position = new (position.x + v.x, position.y + v.y, position.z);
}

public class Rigidbody2D : Component
{
	public Vector2 velocity;
	// One physics step of 0.02 s, mass 1.
	public void AddForce (Vector2 force) => velocity = new (velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
}

public class Collider2D : Component
{
	public bool isTrigger;
}

public class BoxCollider2D : Collider2D { }

public class Collision2D
{
	public GameObject gameObject;
}

public class Animator : Component
{
	Dictionary<string, bool> bools = new ();
	public void SetBool (string name, bool value) => bools[name] = value;
	public bool GetBool (string name) => bools.GetValueOrDefault (name);
}

public static class PlayerLoop
{
	public static List<GameObject> scene = new ();
	static HashSet<GameObject> started = new ();

	public static void Reset ()
	{
		scene.Clear ();
		Time.time = 0;
		Input.Hold ();
		Application.LoadLevel ("");
		Application.quit = false;
	}

	public static void Frame (float dt, Action contacts)
	{
		Time.time += Time.deltaTime = dt;
		List<GameObject> live = scene.FindAll (o => o.activeSelf);
		foreach (GameObject o in live.Where (started.Add))
			Send (o, "Start");
		contacts ();
		live.ForEach (o => Send (o, "Update"));
		foreach (GameObject o in live)
			if (o.GetComponent<Rigidbody2D> () is Rigidbody2D body)
				o.transform.Translate (body.velocity * dt);
		scene.RemoveAll (o => o.due <= Time.time);
	}

	public static void Touch (GameObject a, GameObject b)
	{
		Collider2D ca = a.GetComponent<Collider2D> (), cb = b.GetComponent<Collider2D> ();
		bool trigger = ca.isTrigger || cb.isTrigger;
		string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
		Send (a, message, trigger ? cb : new Collision2D { gameObject = b });
		Send (b, message, trigger ? ca : new Collision2D { gameObject = a });
	}

	/// <summary>
	/// Only non-public instance methods are found, so a public Start or Update is never called,
	/// while Unity calls these messages whatever their access.
	/// </summary>
	static void Send (GameObject o, string message, params object[] args)
	{
		foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour> ())
			s.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (s, args);
	}
}
