using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts the console host as a user would and types its commands; no test may end with an exception
// logged by the engine.
public abstract class HostTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();

	protected Host host;

	protected HostTest (string email = "ann@example.com")
	{
		Console.SetOut (output);
		host = new Host (email);
	}

	// Runs the commands and returns what they printed.
	protected string Run (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			host.Execute (command);
		return output.ToString ().Substring (from);
	}

	// Runs frames until the condition holds of the game and what they printed, for at most ten
	// seconds; returns what they printed.
	protected string Until (Func<string, bool> condition)
	{
		string printed = string.Empty;
		for (int i = 0; i < 100 && !condition (printed); i++)
			printed += Run ("wait 0.1");
		Assert.True (condition (printed));
		return printed;
	}

	protected static GameMaster_singleton GM { get { return GameMaster_singleton.GM; } }

	protected static T Script<T> () where T : MonoBehaviour
	{
		return Engine.Scripts ().OfType<T> ().First ();
	}

	protected static string TextOf (string name)
	{
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name).GetComponent<Image> ().enabled;
	}

	public void Dispose ()
	{
		Assert.DoesNotContain ("Exception", output.ToString ());
	}
}
