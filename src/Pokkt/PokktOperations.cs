/*
 * Names each operation the game can send to the native Pokkt side.
 * PokktNativeExtension.PerformOperation passes one, with a parameter, to the platform's
 * IPerformer.NotifyNative. The string value, not the constant's name, is what reaches the native
 * side. As consts, the values are copied into the code that uses them.
 */
namespace Pokkt
{
/// <summary>
/// The names of the operations sent to the native side.
/// </summary>
public class PokktOperations
{
	public const string SetThirdPartyUserId = "setThirdPartyUserId";
	public const string SetCloseOnSuccessFlag = "setCloseOnSuccessFlag";
	public const string SetSkipEnabled = "setSkipEnabled";
	public const string SetDefaultSkipTime = "setDefaultSkipTime";
	public const string SetCustomSkipMessage = "setCustomSkipMessage";
	public const string SetBackButtonDisabled = "setBackButtonDisabled";
	public const string SetName = "setName";
	public const string SetAge = "setAge";
	public const string SetSex = "setSex";
	public const string SetMobileNo = "setMobileNo";
	public const string SetEmailAddress = "setEmailAddress";
	public const string SetLocation = "setLocation";
	public const string SetBirthday = "setBirthday";
	public const string SetMaritalStatus = "setMaritalStatus";
	public const string SetFacebookId = "setFacebookId";
	public const string SetTwitterHandle = "setTwitterHandle";
	public const string SetEducation = "setEducation";
	public const string SetNationality = "setNationality";
	public const string SetEmployment = "setEmployment";
	public const string SetMaturityRating = "setMaturityRating";
	/// <summary>
	/// PokktManager.GetVideo sends this with the config's screen name.
	/// </summary>
	public const string GetVideo = "getVideo";
}
}
