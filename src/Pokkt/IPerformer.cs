namespace Pokkt
{
/// <summary>
/// The native side of one platform: takes the operations and answers the queries.
/// </summary>
public interface IPerformer
{
	void NotifyNative (string operation, string param);

	bool IsVideoAvailable ();

	float GetVideoVC ();

	string GetPokktSDKVersion ();
}
}
