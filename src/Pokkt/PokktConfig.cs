/*
 * Holds integration settings and user profile values in private fields behind get/set method
 * pairs, and declares the PokktIntegrationType choices. Getters return only the locally stored
 * value. Most setters store the value and then push it to the native layer through
 * PokktNativeExtension.PerformOperation, pairing a PokktOperations member with a string payload.
 * The setters for application id, security key, integration type, auto-caching, offer wall asset
 * value, screen name and incentivised only store. Within this class nothing re-sends a stored
 * value, so the native side receives a value only at the moment its setter runs.
 */
namespace Pokkt
{
public class PokktConfig
{
			/// <summary>
			/// String settings start empty rather than null, so their getters return an empty
			/// string until set.
			/// </summary>
			private string applicationId = string.Empty;
			private string securityKey = string.Empty;
			/// <summary>
			/// Left unassigned, so it holds the enum's zero value, INTEGRATION_TYPE_ALL, until
			/// setIntegrationType is called.
			/// </summary>
			private PokktIntegrationType integrationType;
			/// <summary>
			/// Defaults to true, as does incentivised; the other booleans start false and
			/// defaultSkipTime starts at 0.
			/// </summary>
			private bool autoCacheVideo = true;
			private string thirdPartyUserId = string.Empty;
			private string offerWallAssetValue = string.Empty;
			private bool closeOnSuccessFlag;
			private bool skipEnabled;
			private int defaultSkipTime;
			private string customSkipMessage = string.Empty;
			/// <summary>
			/// The only string setting with a non-empty default; it is kept locally and never
			/// forwarded.
			/// </summary>
			private string screenName = "Default";
			private bool incentivised = true;
			private bool backButtonDisabled;
			/// <summary>
			/// The profile fields from here down have no initializer, so their getters return null
			/// until set, and their setters forward whatever string they receive unchanged, null
			/// included.
			/// </summary>
			private string name;
			private string age;
			private string sex;
			private string mobileNo;
			private string emailAddress;
			private string location;
			private string birthday;
			private string maritalStatus;
			private string facebookId;
			private string twitterHandle;
			private string education;
			private string nationality;
			private string employment;
			private string maturityRating;



      public PokktConfig()
      {
      }
			public string getApplicationId ()
			{
				return this.applicationId;
			}

			public void setApplicationId (string applicationId)
			{
				this.applicationId = applicationId;
			}

			public string getSecurityKey ()
			{
				return this.securityKey;
			}

			public void setSecurityKey (string securityKey)
			{
				this.securityKey = securityKey;
			}

			public PokktIntegrationType getIntegrationType ()
			{
				return this.integrationType;
			}

			public void setIntegrationType (PokktIntegrationType integrationType)
			{
				this.integrationType = integrationType;
			}

			public bool isAutoCacheVideo ()
			{
				return this.autoCacheVideo;
			}

			public void setAutoCacheVideo (bool autoCacheVideo)
			{
				this.autoCacheVideo = autoCacheVideo;
			}

			public string getThirdPartyUserId ()
			{
				return this.thirdPartyUserId;
			}

			public void setThirdPartyUserId (string thirdPartyUserId)
			{
				this.thirdPartyUserId = thirdPartyUserId;
				// The field is updated before the native call, so if PerformOperation throws, the
				// local value has already changed.
				PokktNativeExtension.PerformOperation (PokktOperations.SetThirdPartyUserId, thirdPartyUserId);
			}

			public string getOfferWallAssetValue ()
			{
				return this.offerWallAssetValue;
			}

			public void setOfferWallAssetValue (string offerWallAssetValue)
			{
				this.offerWallAssetValue = offerWallAssetValue;
			}

			public bool isCloseOnSuccessFlag ()
			{
				return this.closeOnSuccessFlag;
			}

			public void setCloseOnSuccessFlag (bool closeOnSuccessFlag)
			{
				this.closeOnSuccessFlag = closeOnSuccessFlag;
				// Booleans are sent as the lowercase literals "true" or "false"; bool.ToString
				// would give "True" or "False" instead.
				PokktNativeExtension.PerformOperation (PokktOperations.SetCloseOnSuccessFlag, (closeOnSuccessFlag ? "true" : "false"));
			}

			public bool isSkipEnabled ()
			{
				return this.skipEnabled;
			}

			public void setSkipEnabled (bool skipEnabled)
			{
				this.skipEnabled = skipEnabled;
				PokktNativeExtension.PerformOperation (PokktOperations.SetSkipEnabled, (skipEnabled ? "true" : "false"));
			}

			public int getDefaultSkipTime ()
			{
				return this.defaultSkipTime;
			}

			public void setDefaultSkipTime (int defaultSkipTime)
			{
				this.defaultSkipTime = defaultSkipTime;
				// Concatenating with an empty string turns the int into its text form, so a skip
				// time of 15 is sent as "15".
				PokktNativeExtension.PerformOperation (PokktOperations.SetDefaultSkipTime, defaultSkipTime + string.Empty);
			}

			public string getCustomSkipMessage ()
			{
				return this.customSkipMessage;
			}

			public void setCustomSkipMessage (string customSkipMessage)
			{
				this.customSkipMessage = customSkipMessage;
				// Sent exactly as given, with no check for null or empty text.
				PokktNativeExtension.PerformOperation (PokktOperations.SetCustomSkipMessage, customSkipMessage);
			}

			public string getScreenName ()
			{
				return this.screenName;
			}

			public void setScreenName (string screenName)
			{
				this.screenName = screenName;
			}

			public bool isIncentivised ()
			{
				return this.incentivised;
			}

			public void setIncentivised (bool incentivised)
			{
				this.incentivised = incentivised;
			}

			public bool isBackButtonDisabled ()
			{
				return this.backButtonDisabled;
			}

			public void setBackButtonDisabled (bool backButtonDisabled)
			{
				this.backButtonDisabled = backButtonDisabled;
				PokktNativeExtension.PerformOperation (PokktOperations.SetBackButtonDisabled, (backButtonDisabled ? "true" : "false"));
			}

			public string getName ()
			{
				return this.name;
			}

			public void setName (string name)
			{
				this.name = name;
				PokktNativeExtension.PerformOperation (PokktOperations.SetName, name);
			}

			public string getAge ()
			{
				return this.age;
			}

			public void setAge (string age)
			{
				this.age = age;
				PokktNativeExtension.PerformOperation (PokktOperations.SetAge, age);
			}

			public string getSex ()
			{
				return this.sex;
			}

			public void setSex (string sex)
			{
				this.sex = sex;
				PokktNativeExtension.PerformOperation (PokktOperations.SetSex, sex);
			}

			public string getMobileNo ()
			{
				return this.mobileNo;
			}

			public void setMobileNo (string mobileNo)
			{
				this.mobileNo = mobileNo;
				PokktNativeExtension.PerformOperation (PokktOperations.SetMobileNo, mobileNo);
			}

			public string getEmailAddress ()
			{
				return this.emailAddress;
			}

			public void setEmailAddress (string emailAddress)
			{
				this.emailAddress = emailAddress;
				PokktNativeExtension.PerformOperation (PokktOperations.SetEmailAddress, emailAddress);
			}

			public string getLocation ()
			{
				return this.location;
			}

			public void setLocation (string location)
			{
				this.location = location;
				PokktNativeExtension.PerformOperation (PokktOperations.SetLocation, location);
			}

			public string getBirthday ()
			{
				return this.birthday;
			}

			public void setBirthday (string birthday)
			{
				this.birthday = birthday;
				PokktNativeExtension.PerformOperation (PokktOperations.SetBirthday, birthday);
			}

			public string getMaritalStatus ()
			{
				return this.maritalStatus;
			}

			public void setMaritalStatus (string maritalStatus)
			{
				this.maritalStatus = maritalStatus;
				PokktNativeExtension.PerformOperation (PokktOperations.SetMaritalStatus, maritalStatus);
			}

			public string getFacebookId ()
			{
				return this.facebookId;
			}

			public void setFacebookId (string facebookId)
			{
				this.facebookId = facebookId;
				PokktNativeExtension.PerformOperation (PokktOperations.SetFacebookId, facebookId);
			}

			public string getTwitterHandle ()
			{
				return this.twitterHandle;
			}

			public void setTwitterHandle (string twitterHandle)
			{
				this.twitterHandle = twitterHandle;
				PokktNativeExtension.PerformOperation (PokktOperations.SetTwitterHandle, twitterHandle);
			}

			public string getEducation ()
			{
				return this.education;
			}

			public void setEducation (string education)
			{
				this.education = education;
				PokktNativeExtension.PerformOperation (PokktOperations.SetEducation, education);
			}

			public string getNationality ()
			{
				return this.nationality;
			}

			public void setNationality (string nationality)
			{
				this.nationality = nationality;
				PokktNativeExtension.PerformOperation (PokktOperations.SetNationality, nationality);
			}

			public string getEmployment ()
			{
				return this.employment;
			}

			public void setEmployment (string employment)
			{
				this.employment = employment;
				PokktNativeExtension.PerformOperation (PokktOperations.SetEmployment, employment);
			}

			public string getMaturityRating ()
			{
				return this.maturityRating;
			}

			public void setMaturityRating (string maturityRating)
			{
				this.maturityRating = maturityRating;
				PokktNativeExtension.PerformOperation (PokktOperations.SetMaturityRating, maturityRating);
			}
}

/// <summary>
/// Member order sets the default: an unset PokktIntegrationType field equals INTEGRATION_TYPE_ALL
/// because it is first, with value 0.
/// </summary>
public enum PokktIntegrationType
{
	INTEGRATION_TYPE_ALL,
	INTEGRATION_TYPE_OFFERWALL,
	INTEGRATION_TYPE_VIDEO
}
}
