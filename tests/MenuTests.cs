/*
 * Menu-scene tests that start from boot, with no Play, and drive the host through HostTest.Run.
 * Most begin with a short wait so that level 1 has loaded before anything is clicked. Where the
 * leaderboard matters, Until polls until the download has filled the game master's fields. The
 * checks read the game master's flags and lists, objects found by name and the printed sound,
 * music, analytics and pokkt lines. NoSignInTests repeats the leaderboard screen with an empty
 * email.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void BootOpensTheMainMenuAndKeepsTheGameMaster ()
	{
		Assert.Contains ("level 1 loaded", Run ("wait 0.2"));
		Assert.NotNull (GameObject.Find ("Menu"));
		Assert.Null (GameObject.Find ("startGame"));
		// The game master object found in the menu scene must be the same one that GM returns.
		Assert.True (GM && GameObject.Find ("GameMaster_singleton") == GM.gameObject);
	}

	[Fact]
	public void MenuOpensWithItsMusic ()
	{
		Assert.Contains ("music plays: menuSound", Run ("wait 0.2"));
		Assert.Equal ("MenuState", GM.GameState);
	}

	[Fact]
	public void MenuOpenedFromPauseClicksWithMusicOffAndFromGameOverDoesNot ()
	{
		Run ("wait 0.2");
		// The flags are set directly so that the menu is entered as if it came from the pause
		// screen.
		GM.isMusicPlaying = false;
		GM.GameState = "PauseState";
		string printed = Run ("load 5", "load 1", "wait 0.1");
		Assert.Contains ("sound: BtnSound", printed);
		Assert.Contains ("music paused: menuSound", printed);
		Assert.Null (GameObject.Find ("MasterPause"));
		Assert.Equal ("MenuState", GM.GameState);

		GM.GameState = "GameOverState";
		printed = Run ("load 6", "load 1", "wait 0.1");
		// Coming from game over, loading the menu plays no button sound.
		Assert.DoesNotContain ("sound: BtnSound", printed);
		Assert.Null (GameObject.Find ("MasterGameOver"));
	}

	[Fact]
	public void LeaderboardDownloadFillsTheListsAndMyRow ()
	{
		// Polls on MyRank alone and ignores the printed text.
		Until (_ => GM.MyRank != string.Empty);
		Assert.Equal (10, GM.nameArray.Count);
		Assert.Equal (new [] { "Asha", "asha@example.com", "1480" }, new [] { GM.nameArray [0], GM.emailArray [0], GM.scoreArray [0] });
		Assert.Equal ("Vikram", GM.nameArray [9]);
		Assert.Equal (new [] { "Ann", "1105", "5" }, new [] { GM.MyName, GM.MyScore, GM.MyRank });
	}

	[Fact]
	public void LeaderboardDownloadWithNoServerLogsAndLeavesTheLists ()
	{
		IWebProxy proxy = HttpClient.DefaultProxy;
		// DefaultProxy is process-wide; pointing it at a local address makes the download fail,
		// and finally restores it so that later tests can still reach the leaderboard.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:9");
		try {
			GM.nameArray.Add ("Before");
			Assert.Contains ("error: Fail Whale!", Until (printed => printed.Contains ("Fail Whale")));
			// A failed download must leave the entry added before it and must not fill MyName.
			Assert.Equal (new [] { "Before" }, GM.nameArray);
			Assert.Equal ("", GM.MyName);
		} finally {
			HttpClient.DefaultProxy = proxy;
		}
	}

	[Fact]
	public void PlayShowsTheLoadingPopupThenTheGame ()
	{
		string printed = Run ("wait 0.2", "click PlayGame");
		Assert.Contains ("sound: BtnSound", printed);
		Assert.Contains ("analytics: Main menu / Button-Play-Clicked / Play / 0", printed);
		Assert.NotNull (GameObject.Find ("MasterLoadingPopup"));
		Assert.DoesNotContain ("level 2 loaded", printed);
		Assert.Contains ("level 2 loaded", Run ("wait 1.2"));
		Assert.NotNull (GameObject.Find ("Player"));
		Assert.Null (GameObject.Find ("MasterLoadingPopup"));
	}

	[Fact]
	public void MenuButtonsAddTheirScreensAndBackKeyTheExitPopup ()
	{
		Run ("wait 0.2");
		string printed = Run ("click InstructionClicked");
		Assert.Contains ("sound: BtnSound", printed);
		Assert.Contains ("analytics: Main menu / Button-Help-Clicked / Help / 0", printed);
		Assert.NotNull (GameObject.Find ("MasterInstruction"));
		printed = Run ("click MenuSoundClicked");
		Assert.Contains ("analytics: Main menu / Button-Sound-Clicked / Sound / 0", printed);
		Assert.NotNull (GameObject.Find ("MasterSound"));
		printed = Run ("click MenuLeaderBoardClicked");
		Assert.Contains ("analytics: Main menu / Button-Leaderboard-Clicked / Leaderboard / 0", printed);
		Assert.NotNull (GameObject.Find ("MasterLeaderBoard"));

		// The first escape adds no exit popup while those screens are open; only the second one
		// adds level 8.
		Assert.DoesNotContain ("level 8 added", Run ("press escape"));
		Assert.Contains ("level 8 added", Run ("press escape"));
	}

	[Fact]
	public void RewardedVideoIsAskedForWithTheGameMastersConfig ()
	{
		Run ("wait 0.2");
		GM.pokktConfig.setScreenName ("menu");
		// The screen name set on the game master's config shows up in the request, so the button
		// uses that config.
		Assert.Contains ("pokkt: getVideo menu", Run ("click PlayVideoPokkt"));
	}

	[Fact]
	public void SettingsScreenMatchesTheFlagsAndItsSwitchesSetThem ()
	{
		Run ("wait 0.2", "click MenuSoundClicked", "wait 0.1");
		Assert.Equal ("SettingState", GM.GameState);
		// A switch is shown by its y position: music switches sit at 100, sound switches at -100.
		Assert.Equal (100, GameObject.Find ("OnMusic").transform.position.y);
		Assert.Equal (-100, GameObject.Find ("OnSound").transform.position.y);

		string printed = Run ("click MusicOnClicked");
		Assert.Contains ("sound: BtnSound", printed);
		Assert.Contains ("music paused: menuSound", printed);
		Assert.False (GM.isMusicPlaying);
		Assert.Equal (100, GameObject.Find ("OffMusic").transform.position.y);
		Assert.Contains ("music plays: menuSound", Run ("click MusicOffClicked"));
		Assert.True (GM.isMusicPlaying);

		// Turning sound off still plays the click, while turning it back on prints no sound line.
		Assert.Contains ("sound: BtnSound", Run ("click SoundOnClicked"));
		Assert.False (GM.isSoundPlaying);
		Assert.Equal (-100, GameObject.Find ("OffSound").transform.position.y);
		Assert.DoesNotContain ("sound:", Run ("click SoundOffClicked"));
		Assert.True (GM.isSoundPlaying);

		Run ("press escape");
		Assert.Equal ("MenuState", GM.GameState);
		Assert.Null (GameObject.Find ("MasterSound"));
		Assert.Null (GameObject.Find ("OnMusic"));

		// Both flags are cleared before the screen reopens, so it must show both Off switches and
		// then close silently.
		GM.isMusicPlaying = GM.isSoundPlaying = false;
		Run ("click MenuSoundClicked", "wait 0.1");
		Assert.Equal (100, GameObject.Find ("OffMusic").transform.position.y);
		Assert.Equal (-100, GameObject.Find ("OffSound").transform.position.y);
		Assert.DoesNotContain ("sound:", Run ("click ClouseClicked"));
		Assert.Null (GameObject.Find ("MasterSound"));
	}

	[Fact]
	public void LeaderboardScreenListsTheTopTenAndHighlightsMine ()
	{
		Until (_ => GM.MyRank != string.Empty);
		Run ("click MenuLeaderBoardClicked", "wait 0.1");
		Assert.Equal (new [] { "Asha", "1480", "Vikram", "540" }, new [] { TextOf ("player1"), TextOf ("playerSc1"), TextOf ("player10"), TextOf ("playerSc10") });
		Assert.Equal (new [] { "Ann", "1105", "5" }, new [] { TextOf ("MyName"), TextOf ("MyScore"), TextOf ("MyRank") });
		// Only the row that matches MyRank 5 is highlighted.
		Assert.Equal (new [] { 5 }, Enumerable.Range (1, 10).Where (i => Shown ("Highlighter" + i)));

		Assert.Contains ("sound: BtnSound", Run ("click CloseClicked"));
		Assert.Null (GameObject.Find ("MasterLeaderBoard"));
		Assert.Equal ("MenuState", GM.GameState);
	}

	[Fact]
	public void InstructionsTurnThreePagesAndGoNoFurther ()
	{
		Run ("wait 0.2", "click InstructionClicked", "wait 0.1");
		InstructionScript help = Script<InstructionScript> ();
		Assert.True (Shown ("Select1") && !Shown ("Select2") && Shown ("UnSelect2"));

		Run ("press up");
		Assert.Equal (2, help.CuurentScreenNo);
		Until (_ => help.isMovementDone);
		// Page 2 rests with the screen between x -830 and -800.
		Assert.InRange (GameObject.Find ("InstScreen").transform.position.x, -830, -800);
		Assert.True (Shown ("Select2") && !Shown ("Select1") && Shown ("UnSelect1"));

		Run ("swipe left");
		Until (_ => help.isMovementDone);
		// Further input on page 3 leaves the page at 3 and starts no movement, so isMovementDone
		// stays true.
		Run ("press up", "swipe left");
		Assert.Equal (3, help.CuurentScreenNo);
		Assert.True (help.isMovementDone);

		Run ("swipe right");
		Until (_ => help.isMovementDone);
		Run ("press down");
		Until (_ => help.isMovementDone);
		// Going back past page 1 leaves the page at 1.
		Run ("press down", "swipe right");
		Assert.Equal (1, help.CuurentScreenNo);
		Assert.True (Shown ("Select1"));

		Run ("press escape");
		Assert.Null (GameObject.Find ("MasterInstruction"));
		Assert.Equal ("MenuState", GM.GameState);
	}

	[Fact]
	public void HoldingUpFlipsTheMenuCameraBackground ()
	{
		Run ("wait 0.1");
		Camera camera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		Assert.Equal (Color.red, camera.backgroundColor);
		Run ("press up");
		// Each press of up toggles the background between red and blue.
		Assert.Equal (Color.blue, camera.backgroundColor);
		Run ("press up");
		Assert.Equal (Color.red, camera.backgroundColor);
	}
}

public class NoSignInTests : HostTest
{
	/// <summary>
	/// An empty email means no player of this user's own, so nothing can match a leaderboard row.
	/// </summary>
	public NoSignInTests () : base (string.Empty)
	{
	}

	[Fact]
	public void LeaderboardScreenWithNoNameOfMineShowsNothingOfMine ()
	{
		// Waits for the list, since MyRank stays empty here.
		Until (_ => GM.nameArray.Count == 10);
		Run ("click MenuLeaderBoardClicked", "wait 0.1");
		Assert.Equal ("Asha", TextOf ("player1"));
		Assert.Equal (new [] { "", "", "" }, new [] { TextOf ("MyName"), TextOf ("MyScore"), TextOf ("MyRank") });
		Assert.DoesNotContain (Enumerable.Range (1, 10), i => Shown ("Highlighter" + i));
		Run ("press escape");
		Assert.Null (GameObject.Find ("MasterLeaderBoard"));
	}
}
