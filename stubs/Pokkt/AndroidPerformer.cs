// Stand-in for the Pokkt native SDK on Android, which is not here: prints each operation it is sent,
// always has a video, and "plays" a requested one, reporting it closed on the next frame through
// PokktManager.Dispathcer, as the native SDK reports back.
using UnityEngine;

namespace Pokkt
{
	public class AndroidPerformer : IPerformer
	{
		public void NotifyNative (string operation, string param)
		{
			Debug.Log ("pokkt: " + operation + " " + (param ?? "null"));
			if (operation == PokktOperations.GetVideo)
				new GameObject ("PokktVideo").AddComponent<VideoPlayback> ();
		}

		public bool IsVideoAvailable ()
		{
			return true;
		}

		public float GetVideoVC ()
		{
			return 0f;
		}

		public string GetPokktSDKVersion ()
		{
			return "stand-in";
		}
	}

	public class VideoPlayback : MonoBehaviour
	{
		void Update ()
		{
			Debug.Log ("pokkt: video played and closed");
			PokktManager.Dispathcer.VideoClosed ("closed");
			Destroy (gameObject);
		}
	}
}
