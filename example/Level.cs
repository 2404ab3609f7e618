// Stand-in for the host: builds the level and plays a frame a line.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
	public static NewPlayer2DX np;
	static Transform cam;
	static Buttons menu;

	static void Main ()
	{
		Build ();
		Play (Console.In);
	}

	/// <summary>
	/// Each object joins PlayerLoop.scene through the GameObject constructor, so Make ("FarUp", y:
	/// 3) puts it in the scene at (0, 3, 0).
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0) => new (name) { tag = tag, transform = { position = new (x, y, 0) } };

	public static void Build ()
	{
		// Reset empties the scene and clears time, held keys, level name and quit flag, so Build
		// can run again before each test.
		PlayerLoop.Reset ();
		GameObject player = Make ("Player", "Player");
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<Animator> ();
		np = player.AddComponent<NewPlayer2DX> ();
		np.hPoints = 5;
		np.controls.jump = KeyCode.Space;
		GameObject hud = Make ("HUD");
		np.gm = hud.AddComponent<GameMaster> ();
		np.gm.np = np;
		np.gm.text = hud.AddComponent<Text> ();
		np.gm.life = hud.AddComponent<Text> ();
		Make ("Floor", "Floor").AddComponent<BoxCollider2D> ();
		for (int i = 1; i <= 12; i++)
			Make ("Coin" + i, "Coin").AddComponent<BoxCollider2D> ();
		PlayerFollower follower = Make ("Camera").AddComponent<PlayerFollower> ();
		cam = follower.transform;
		follower.player = player.transform;
		follower.farLeft = Make ("FarLeft").transform;
		follower.farRight = Make ("FarRight", x: 20).transform;
		follower.farDown = Make ("FarDown").transform;
		follower.farUp = Make ("FarUp", y: 3).transform;
		follower.yOffset = 2;
		follower.background = Make ("Background");
		// GameObject.Find skips inactive objects, so Background cannot be found by name while it
		// is hidden.
		follower.background.SetActive (false);
		ShotSpawner spawner = Make ("Spawner").AddComponent<ShotSpawner> ();
		spawner.pointA = Make ("PointA", x: -3, y: 8).transform;
		spawner.pointB = Make ("PointB", x: 12, y: 8).transform;
		spawner.fireRate = 2;
		// Taken out of the scene below, this object gets no Start or Update and is not counted as
		// a projectile. Copies made with Object.Instantiate join the scene as Projectile(Clone)
		// and keep its tag.
		spawner.projectile = Make ("Projectile", "Projectile");
		spawner.projectile.AddComponent<BoxCollider2D> ().isTrigger = true;
		spawner.projectile.AddComponent<Projectile> ().speed = 5;
		// A prefab is no scene object.
		PlayerLoop.scene.Remove (spawner.projectile);
		menu = hud.AddComponent<Buttons> ();
	}

	/// <summary>
	/// Each line is one 0.1 s frame. Lines are read until the input ends or Application.quit is
	/// set.
	/// </summary>
	public static void Play (TextReader input)
	{
		for (string line; !Application.quit && (line = input.ReadLine ()) != null;)
		{
			List<KeyCode> keys = new ();
			List<GameObject> touched = new ();
			foreach (string word in line.Split (' '))
			{
				// For click:NextLevelButton:Menu, part[2..] passes Menu as the one string
				// argument, while click:CloseGame passes none.
				string[] part = word.Split (':');
				if (part[0] == "touch" && GameObject.Find (part[1]) is GameObject other)
					touched.Add (other);
				else if (part[0] == "click")
					menu.GetType ().GetMethod (part[1]).Invoke (menu, part[2..]);
				else if (Enum.TryParse (word, out KeyCode key))
					keys.Add (key);
			}
			// Hold moves the last frame's keys to before, so GetKeyDown is true only on the first
			// of consecutive lines that hold a key.
			Input.Hold (keys.ToArray ());
			// Touches are sent inside Frame, after Start and before Update.
			PlayerLoop.Frame (0.1f, () => touched.ForEach (o => PlayerLoop.Touch (np.gameObject, o)));
			Vector2 v = np.GetComponent<Rigidbody2D> ().velocity;
			Console.WriteLine ($"{np.gm.text.text} {np.gm.life.text} velocity {v.x} {v.y} facing {np.transform.localScale.x} walking {np.GetComponent<Animator> ().GetBool ("walking")} grounded {np.grounded} camera {cam.position.x} {cam.position.y} projectiles {PlayerLoop.scene.FindAll (o => o.tag == "Projectile").Count} level {Application.loadedLevelName}");
		}
	}
}
