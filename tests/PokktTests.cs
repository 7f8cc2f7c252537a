/*
 * Tests that PokktConfig setters either only store their value or at once print a "pokkt:" line to
 * the console for the native side, and that every IOSPerformer call throws. The assembly attribute
 * below turns off parallel tests for the whole assembly, because each test redirects the
 * process-wide Console.Out and shares the game's static state.
 */
using System;
using System.IO;
using Pokkt;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class PokktTests
{
	[Fact]
	public void PushingSettersSendTheirValueToTheNativeSideAndStoringOnesSendNothing ()
	{
		StringWriter native = new StringWriter ();
		Console.SetOut (native);
		PokktConfig config = new PokktConfig ();
		config.setApplicationId ("app");
		config.setSecurityKey ("key");
		config.setIntegrationType (PokktIntegrationType.INTEGRATION_TYPE_VIDEO);
		config.setAutoCacheVideo (false);
		config.setOfferWallAssetValue ("asset");
		config.setScreenName ("menu");
		config.setIncentivised (false);
		// Empty output shows that these seven setters only store their values.
		Assert.Equal ("", native.ToString ());

		config.setThirdPartyUserId ("u1");
		config.setCloseOnSuccessFlag (true);
		config.setSkipEnabled (false);
		config.setDefaultSkipTime (15);
		config.setCustomSkipMessage ("skip?");
		config.setBackButtonDisabled (true);
		config.setName ("Ann");
		config.setAge ("30");
		config.setSex ("F");
		config.setMobileNo ("555");
		config.setEmailAddress ("ann@example.com");
		config.setLocation ("Pune");
		config.setBirthday ("1990-01-01");
		config.setMaritalStatus ("single");
		config.setFacebookId ("fb");
		config.setTwitterHandle ("@ann");
		config.setEducation ("BSc");
		config.setNationality ("IN");
		config.setEmployment ("dev");
		// A null value is printed as the word null.
		config.setMaturityRating (null);
		// Booleans appear in lowercase, and the lines come in call order; empty entries are
		// removed so the trailing newline adds no element.
		Assert.Equal (new [] {
			"pokkt: setThirdPartyUserId u1", "pokkt: setCloseOnSuccessFlag true", "pokkt: setSkipEnabled false",
			"pokkt: setDefaultSkipTime 15", "pokkt: setCustomSkipMessage skip?", "pokkt: setBackButtonDisabled true",
			"pokkt: setName Ann", "pokkt: setAge 30", "pokkt: setSex F", "pokkt: setMobileNo 555",
			"pokkt: setEmailAddress ann@example.com", "pokkt: setLocation Pune", "pokkt: setBirthday 1990-01-01",
			"pokkt: setMaritalStatus single", "pokkt: setFacebookId fb", "pokkt: setTwitterHandle @ann",
			"pokkt: setEducation BSc", "pokkt: setNationality IN", "pokkt: setEmployment dev",
			"pokkt: setMaturityRating null"
		}, native.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void EveryIOSCallFailsAtOnce ()
	{
		IPerformer ios = new IOSPerformer ();
		// Each of the four calls must throw InvalidOperationException at once.
		Assert.Throws<InvalidOperationException> (() => ios.NotifyNative (PokktOperations.SetName, "Ann"));
		Assert.Throws<InvalidOperationException> (() => ios.IsVideoAvailable ());
		Assert.Throws<InvalidOperationException> (() => ios.GetVideoVC ());
		Assert.Throws<InvalidOperationException> (() => ios.GetPokktSDKVersion ());
	}
}
