namespace Pokkt
{
/// <summary>
/// Hands each operation to the native side of the platform the game runs on.
/// </summary>
public class PokktNativeExtension
{
#if UNITY_IOS
	internal static readonly IPerformer performer = new IOSPerformer ();
#else
	internal static readonly IPerformer performer = new AndroidPerformer ();
#endif

	public static void PerformOperation (string operation, string param)
	{
		performer.NotifyNative (operation, param);
	}
}
}
