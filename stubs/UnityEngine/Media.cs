// Stand-in for the Unity engine's sound, rendering, animation, GUI and web parts, which are not here:
// sounds and music are printed, art is a blank placeholder, and WWW does a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Console.WriteLine ("sound: " + clip.name);
		}

		public void Play ()
		{
			Console.WriteLine ("music plays: " + clip.name);
		}

		public void Pause ()
		{
			Console.WriteLine ("music paused: " + clip.name);
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1f;

		public void SetAlpha (float alpha)
		{
			this.alpha = alpha;
		}

		public float GetAlpha ()
		{
			return alpha;
		}
	}

	// Keeps the parameters it is given; with no controller asset its current state has no name.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetBool (string name, bool value)
		{
			values [name] = value;
		}

		public void SetInteger (string name, int value)
		{
			values [name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo ();
		}
	}

	public struct AnimatorStateInfo
	{
		public bool IsName (string name)
		{
			return false;
		}
	}

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI
	{
		public static bool Button (Rect position, string text)
		{
			// Always false here, so code under an OnGUI button never runs; Unity draws the button
			// and returns true on the frame it is clicked.
			return false;
		}
	}

	public class WWW
	{
		Task download;

		public string text;
		public string error;

		public WWW (string url)
		{
			download = Get (url);
		}

		public bool isDone { get { return download.IsCompleted; } }

		async Task Get (string url)
		{
			try {
				using (HttpClient client = new HttpClient ()) {
					HttpResponseMessage response = await client.GetAsync (url);
					text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}
}
