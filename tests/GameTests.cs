/*
 * Game-scene tests that type commands into the host through HostTest.Run and then read the player,
 * the game master and objects found by name. Play loads level 2 and waits, so each test starts
 * mid-run. Play also sets the player field that Parameter reads, so Parameter works only after
 * Play has run. Within a test, commands such as hit, event PrintFloat and press are given in the
 * order a real run would see them, and every check reads the state left once those commands
 * return.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest
{
	/// <summary>
	/// Stays null until Play runs or a test assigns it; a second Play replaces it with the newly
	/// loaded player.
	/// </summary>
	SainikCharacterController player;

	// The game scene, running on the ground past its countdown's first second.
	void Play ()
	{
		Run ("load 2", "wait 0.7");
		player = Script<SainikCharacterController> ();
	}

	object Parameter (string name)
	{
		// The indexer needs the key to be present, so the tests check parameters that should be
		// unset with ContainsKey instead.
		return player.GetComponent<Animator> ().values [name];
	}

	[Fact]
	public void GameStartsCountsDownAndRuns ()
	{
		// Starts from the menu rather than Play, so the countdown can be watched from its first
		// sprite.
		string printed = Run ("click PlayGame", "wait 1.2");
		Assert.Contains ("music plays: ingameBackMusic", printed);
		Assert.Null (GameObject.Find ("MasterLoadingPopup"));
		Assert.Equal ("IngameState", GM.GameState);
		Assert.NotNull (GameObject.Find ("CountDown3").GetComponent<SpriteRenderer> ());

		Run ("wait 2.5");
		// Passes only when none of the four countdown objects still has a SpriteRenderer 3.7
		// seconds after the click.
		Assert.DoesNotContain (new [] { "CountDown3", "CountDown2", "CountDown1", "CountDownGo" }, n => GameObject.Find (n).GetComponent<SpriteRenderer> () != null);
		player = Script<SainikCharacterController> ();
		Assert.Equal (10, player.playerBody.velocity.x);
		Assert.InRange (player.transform.position.y, -2.2f, -2.1f);
		// int.Parse throws if the distance label is not a whole number.
		Assert.InRange (int.Parse (TextOf ("totalDistanceCover")), 1, 20);
	}

	[Fact]
	public void UpJumpsAndDownSlides ()
	{
		Play ();
		Run ("press up");
		Assert.Equal (1, player.SainikState);
		Assert.Equal (1, Parameter ("State"));
		// An exact float comparison: the jump must set exactly 8.3 upward.
		Assert.Equal (8.3f, player.playerBody.velocity.y);
		Run ("wait 1.2");
		Assert.InRange (player.transform.position.y, -2.2f, -2.1f);

		// The swipe changes SainikState at once; the animator's State is checked only after the
		// press down that follows.
		Run ("swipe down");
		Assert.Equal (2, player.SainikState);
		Run ("press down");
		Assert.Equal (2, Parameter ("State"));
		Run ("swipe up");
		Assert.Equal (1, player.SainikState);
		// A swipe up during a slide starts a jump, so the player leaves the ground band of -2.2 to
		// -2.1.
		Assert.True (player.transform.position.y > -2.1f);
	}

	[Fact]
	public void PickupsCountCoinsAndStartTheMagnetAndTheShield ()
	{
		Play ();
		Assert.Contains ("sound: coinCollectSound", Run ("hit Coins"));
		Assert.Equal ("1", TextOf ("scoreCount"));
		Assert.Null (GameObject.Find ("Coins"));

		string printed = Run ("hit Magnet", "wait 0.1");
		Assert.Contains ("sound: collectMagnetSound", printed);
		Assert.Contains ("analytics: Game screen / Collectable-Magnet-Collected / Magnet booster  / 0", printed);
		Assert.True (player.isMagnetPowerOn);
		Assert.Equal (1, GameObject.Find ("CircularRedTime").GetComponent<UnityEngine.UI.Image> ().canvasRenderer.GetAlpha ());

		Assert.False (player.isPowerOn);
		for (int i = 0; i < 40; i++)
			printed = Run ("hit Coins");
		Assert.Equal ("41", TextOf ("scoreCount"));
		Assert.Contains ("analytics: Game screen / Collectable-Shield-Collected / Shield booster  / 0", printed);
		Assert.True (player.isPowerOn);
		Assert.Equal (true, GameObject.Find ("PowerUpObj").GetComponent<Animator> ().values ["IsPowerUpOn"]);

		// With the shield on, an obstacle plays no fall sound, sets no death parameter and leaves
		// the run speed at 10.
		Assert.DoesNotContain ("characterFallSound", Run ("hit Obstacles", "wait 0.2"));
		Assert.False (player.GetComponent<Animator> ().values.ContainsKey ("IsDeadOne"));
		Assert.Equal (10, player.playerBody.velocity.x);
	}

	[Fact]
	public void ObstacleAheadOrBehindFellsThePlayer ()
	{
		Play ();
		Assert.Contains ("sound: characterFallSound", Run ("hit Obstacles"));
		Assert.Equal (true, Parameter ("IsDeadOne"));
		// The animation event is what stops the player, 0.1 seconds after it fires.
		Run ("event PrintFloat 1", "wait 0.1");
		Assert.Equal (0, player.playerBody.velocity.x);

		Play ();
		// An obstacle hit from behind sets IsDeadSecond rather than IsDeadOne.
		Assert.Contains ("sound: characterFallSound", Run ("hit Obstacles behind"));
		Assert.Equal (true, Parameter ("IsDeadSecond"));
		Assert.False (player.GetComponent<Animator> ().values.ContainsKey ("IsDeadOne"));
	}

	[Fact]
	public void VideoRevivesOnceThenTheSecondDeathIsGameOver ()
	{
		Play ();
		Run ("hit Obstacles", "event PrintFloat 1", "event PrintFloat 5");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("Blackbackground") && Shown ("PopUpBack") && Shown ("YesBtn"));

		// Yes asks for a video, resumes time, removes the obstacle that was hit and restores the
		// speed of 10.
		Assert.Contains ("pokkt: getVideo", Run ("click YesBtnClicked", "wait 0.3"));
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Obstacles"));
		Assert.False (Shown ("Blackbackground"));
		Assert.Equal ("IngameState", GM.GameState);
		Assert.Equal (10, player.playerBody.velocity.x);
		Run ("press up", "wait 0.3");
		Assert.Equal (new Vector2 (3.5f, 2.5f), player.GetComponent<BoxCollider2D> ().size);

		// No popup follows a second death; the game-over scene is added instead.
		string printed = Run ("hit Coins", "hit Obstacles", "event PrintFloat 2", "event PrintFloat 6");
		Assert.False (Shown ("Blackbackground"));
		Assert.Contains ("level 6 added", printed);
		Assert.Equal (1, GM.coins);
		// Score is the coins plus the distance, so one coin over 37 units would give 38.
		Assert.Equal (1 + player.distanceTravel, GM.score);
		Assert.Equal (player.distanceTravel, GM.totalDistanceTravel);
	}

	[Fact]
	public void NoOnThePopupIsGameOver ()
	{
		Play ();
		Run ("hit Obstacles", "event PrintFloat 1", "event PrintFloat 5");
		string printed = Run ("click NoBtnClicked");
		Assert.Contains ("analytics: Watch video POP-UP / Button-NO-Clicked / Watch video / 0", printed);
		Assert.Contains ("level 6 added", printed);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("Blackbackground") || Shown ("YesBtn"));
	}

	[Fact]
	public void PauseButtonBackKeyAndComingBackPauseTheRun ()
	{
		Play ();
		string printed = Run ("click PauseBtnClicked");
		Assert.Contains ("level 5 added", printed);
		Assert.Contains ("analytics: Game screen / Button-Pause-Clicked / Pause / 0", printed);
		Assert.Equal (0, Time.timeScale);

		// Time.timeScale is static, so it is reset before each step to show that the step itself
		// paused the game again.
		Time.timeScale = 1;
		Assert.Contains ("level 5 added", Run ("swipe up", "press escape"));
		Assert.Equal (0, Time.timeScale);

		Time.timeScale = 1;
		Assert.Contains ("level 5 added", Run ("resume"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void MapTriggersGrowTheBarUpToThirty ()
	{
		Play ();
		Run ("hit MapTrigger");
		Assert.Equal (1, player.trackDistanceCounter);
		// Each trigger hit moves the trigger 50 to 52 units ahead of the player.
		Assert.InRange (player.mapTrigger.transform.position.x - player.transform.position.x, 50, 52);
		GameObject segment = GameObject.Find ("AMapImage");
		Assert.Equal (GameObject.Find ("BarBackground").transform, segment.transform.parent);
		Assert.Equal (-281.6f, segment.transform.localPosition.x);

		for (int i = 0; i < 31; i++)
			Run ("hit MapTrigger");
		// 32 hits in all, but only 30 segments may exist.
		Assert.Equal (30, Engine.objects.Count (g => g.name == "AMapImage"));
	}
}
