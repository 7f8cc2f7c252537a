// The console host: plays the engine's part for the game's scripts and no more. It registers the
// scenes, loads scene 0 and runs frames in real time while it reads commands, one a line.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no fields: every command acts on the static engine, input and game state.
/// </summary>
public class Host
{
	public static void Main (string[] args)
	{
		Host host = new Host (args.Length > 0 ? args [0] : string.Empty);
		BlockingCollection<string> commands = new BlockingCollection<string> ();
		// Reads stdin on its own thread so frames keep running between lines. End of input calls
		// CompleteAdding, which ends the loop below once the queue is empty. As a background
		// thread it does not keep the process alive after quit.
		new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null)
				commands.Add (line);
			commands.CompleteAdding ();
		}) { IsBackground = true }.Start ();
		while (!commands.IsCompleted) {
			string command;
			// TryTake without a timeout returns at once, so an idle console still moves the game
			// on by one frame each pass.
			if (!commands.TryTake (out command))
				host.Frame ();
			else if (command.Trim () == "quit")
				break;
			else
				host.Execute (command);
		}
	}

	// Boots the game; the email stands in for a sign-in that is not in the code.
	public Host (string email)
	{
		Engine.Reset ();
		Engine.sceneLoader = Scenes.Load;
		Application.LoadLevel (0);
		// LoadLevel only queues the level. This frame builds scene 0, whose GameMaster_singleton
		// sets GM in Awake, so GM is not null on the next line.
		Frame ();
		GameMaster_singleton.GM.MyEmail = email;
	}

	public void Frame ()
	{
		Engine.Frame ();
		Thread.Sleep (15);
	}

	public void Execute (string command)
	{
		string[] w = command.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// A frame first, so that what the last frame loaded has started, as before any event in Unity.
		if (w [0] != "show")
			Frame ();
		switch (w [0]) {
		case "wait":
			Wait (float.Parse (w [1]));
			break;
		case "press":
		case "hold":
			// A key in down is seen for one frame, as GetKeyDown. A key in held stays until the
			// Remove below, which comes after one frame for press or after the Wait for hold.
			Input.down.Add (w [1]);
			Input.held.Add (w [1]);
			Frame ();
			Input.down.Clear ();
			if (w [0] == "hold")
				Wait (float.Parse (w [2]));
			Input.held.Remove (w [1]);
			break;
		case "swipe":
			// Starts at (400, 400) and moves 300 pixels, so swipe left ends at (100, 400); any
			// other word gives a swipe of no length. Each phase gets its own frame, and the
			// touches are cleared afterwards so later frames see none.
			Vector2 from = new Vector2 (400, 400), to = from;
			to.x += w [1] == "left" ? -300 : w [1] == "right" ? 300 : 0;
			to.y += w [1] == "down" ? -300 : w [1] == "up" ? 300 : 0;
			Touch (TouchPhase.Began, from);
			Touch (TouchPhase.Moved, to);
			Touch (TouchPhase.Ended, to);
			Input.touches = new Touch[0];
			break;
		case "click":
			// Takes the first script, in object order, that has a public instance method of that
			// name, even though Engine.Call could reach private ones too.
			MonoBehaviour script = Engine.Scripts ().FirstOrDefault (s => s.GetType ().GetMethod (w [1], BindingFlags.Public | BindingFlags.Instance) != null);
			if (script == null)
				Console.WriteLine ("no live script has " + w [1]);
			else
				Engine.Call (script, w [1]);
			Frame ();
			break;
		case "hit":
			Hit (w [1], w.Length > 2 && w [2] == "behind");
			Frame ();
			break;
		case "event":
			Engine.Call (Player (), w [1], float.Parse (w [2]));
			Frame ();
			break;
		case "resume":
			// Sends OnApplicationPause(false) to every script, as Unity does when the app comes
			// back.
			foreach (MonoBehaviour s in Engine.Scripts ())
				Engine.Call (s, "OnApplicationPause", false);
			Frame ();
			break;
		case "load":
			// The level is only queued; the next frame destroys unkept root objects and builds it.
			Application.LoadLevel (int.Parse (w [1]));
			Frame ();
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + command);
			break;
		}
	}

	void Wait (float seconds)
	{
		// Waits by the wall clock while frames keep running. Game time moves by deltaTime scaled
		// by timeScale, so with timeScale 0 it stands still.
		DateTime end = DateTime.Now.AddSeconds (seconds);
		while (DateTime.Now < end)
			Frame ();
	}

	void Touch (TouchPhase phase, Vector2 position)
	{
		Input.touches = new [] { new Touch { phase = phase, position = position } };
		Frame ();
	}

	static SainikCharacterController Player ()
	{
		// First throws when no SainikCharacterController is live, as outside scene 2, so hit and
		// event need that scene.
		return Engine.Scripts ().OfType<SainikCharacterController> ().First ();
	}

	// The player runs into an object with that tag, placed just ahead of it or behind, as the physics
	// would hand it on.
	static void Hit (string tag, bool behind)
	{
		SainikCharacterController player = Player ();
		// Reuses a tagged object that has a collider. Otherwise it makes a trigger box named after
		// the tag, which stays in the scene for later hits.
		GameObject thing = Engine.objects.Find (g => g.tag == tag && g.GetComponent<Collider2D> () != null);
		if (thing == null) {
			thing = new GameObject (tag) { tag = tag };
			thing.AddComponent<BoxCollider2D> ().isTrigger = true;
		}
		thing.transform.position = player.transform.position + new Vector3 (behind ? -1 : 1, 0, 0);
		Engine.Call (player, "OnTriggerEnter2D", thing.GetComponent<Collider2D> ());
	}

	static void Show ()
	{
		GameMaster_singleton gm = GameMaster_singleton.GM;
		Console.WriteLine ("state {0}, music {1}, sound {2}, time scale {3}; score {4}, coins {5}, distance {6}",
			gm.GameState, gm.isMusicPlaying ? "on" : "off", gm.isSoundPlaying ? "on" : "off", Time.timeScale, gm.score, gm.coins, gm.totalDistanceTravel);
		Console.WriteLine ("leaderboard: {0}; me: {1} {2} rank {3}",
			string.Join (", ", gm.nameArray.Select ((n, i) => n + " " + gm.scoreArray [i])), gm.MyName, gm.MyScore, gm.MyRank);
		foreach (GameObject g in Engine.objects) {
			List<string> parts = new List<string> { g.name + " " + (Vector2)g.transform.position };
			foreach (Component c in g.GetComponents<Component> ())
				if (!(c is Transform || c is CanvasRenderer))
					parts.Add (Describe (c));
			Console.WriteLine ("  " + string.Join (", ", parts));
		}
	}

	static string Describe (Component c)
	{
		// Each check stands on its own: the type name comes first, then every detail whose type
		// matches.
		string d = c.GetType ().Name;
		if (c is Behaviour && !((Behaviour)c).enabled)
			d += " off";
		if (c is Text)
			d += " \"" + ((Text)c).text + "\"";
		if (c is Image)
			d += " alpha " + ((Image)c).canvasRenderer.GetAlpha () + " fill " + ((Image)c).fillAmount.ToString ("0.##");
		if (c is SpriteRenderer)
			d += " alpha " + ((SpriteRenderer)c).color.a.ToString ("0.##");
		if (c is Animator)
			d += " " + string.Join (" ", ((Animator)c).values.Select (p => p.Key + "=" + p.Value));
		if (c is Rigidbody2D)
			d += " velocity " + ((Rigidbody2D)c).velocity;
		if (c is Camera)
			d += " background " + ((Camera)c).backgroundColor;
		return d;
	}
}
