using System;

namespace Pokkt
{
/// <summary>
/// The game's way to rewarded videos: asks the native side, and hears back through the dispatcher.
/// </summary>
public class PokktManager
{
	public static PokktDispatcher Dispathcer = new PokktDispatcher ();

	public static bool IsVideoAvailable ()
	{
		return PokktNativeExtension.performer.IsVideoAvailable ();
	}

	public static void GetVideo (PokktConfig config)
	{
		PokktNativeExtension.PerformOperation (PokktOperations.GetVideo, config.getScreenName ());
	}
}

/// <summary>
/// Where the native side reports back.
/// </summary>
public class PokktDispatcher
{
	public event Action<string> VideoClosedEvent;

	public void VideoClosed (string message)
	{
		if (VideoClosedEvent != null)
			VideoClosedEvent (message);
	}
}
}
