// The scenes of the game's build as the console host lays them out, standing in for the Unity scenes
// that are not here: objects named as the scripts find them, scripts with their inspector fields filled,
// sound clips named after their fields and blank placeholders for art.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Load is the SceneLoader that Host registers. Engine.Frame calls it with a level's index, after
/// clearing unkept root objects on a full load. An index outside 0 to 9 builds nothing.
/// </summary>
public static class Scenes
{
	public static void Load (int index)
	{
		switch (index) {
		case 0:
			GameObject master = Obj ("GameMaster_singleton");
			// The audio and analytics fields are set here, so Script leaves them as they are.
			// Awake then sets GM and keeps the object through later loads.
			Script (master, new GameMaster_singleton { audio = master.AddComponent<AudioSource> (), googleAnalytics = master.AddComponent<GoogleAnalyticsV3> () }, null);
			Script (Obj ("startGame"), new startGame (), null);
			break;
		case 1:
			GameObject camera = Obj ("Main Camera");
			camera.AddComponent<Camera> ();
			Script (camera, new test (), null);
			Script (Obj ("Menu"), new MenuTransition (), null);
			break;
		case 2:
			Game ();
			break;
		case 3:
			// The layout stands for music and sound off: each Off button in its switch's shown slot.
			Transform sound = Obj ("MasterSound").transform;
			Obj ("OffMusic", 0, 100, sound).AddComponent<RectTransform> ();
			Obj ("OnMusic", 0, 1100, sound).AddComponent<RectTransform> ();
			Obj ("OffSound", 0, -100, sound).AddComponent<RectTransform> ();
			Obj ("OnSound", 0, 900, sound).AddComponent<RectTransform> ();
			// Since ui is MasterSound, the Text and Image objects that Script makes sit under it
			// as well.
			Script (Obj ("SoundScreen", 0, 0, sound), new SoundScreenTransition (), sound);
			break;
		case 4:
			Transform board = Obj ("MasterLeaderBoard").transform;
			Script (Obj ("LeaderBoardScreen", 0, 0, board), new LeaderboardSceneTransitions (), board);
			break;
		case 5:
			// Scenes 5, 6, 8 and 9 are each just a named empty root object.
			Obj ("MasterPause");
			break;
		case 6:
			Obj ("MasterGameOver");
			break;
		case 7:
			Transform help = Obj ("MasterInstruction").transform;
			GameObject pages = Obj ("InstScreen", 0, 0, help);
			// The pages sit 800 apart along x: 0, 800 and 1600.
			GameObject page1 = Obj ("InternalInstScreen1", 0, 0, pages.transform), page2 = Obj ("InternalInstScreen2", 800, 0, pages.transform);
			page1.AddComponent<RectTransform> ();
			page2.AddComponent<RectTransform> ();
			Obj ("InternalInstScreen3", 1600, 0, pages.transform).AddComponent<RectTransform> ();
			// InstScreen and the first two pages are given here, so Script fills only the fields
			// still empty.
			Script (Obj ("Instructions", 0, 0, help), new InstructionScript { minSwipeDistX = 50, minSwipeDistY = 50, InstScreen = pages, InternalInstScreen1 = page1, InternalInstScreen2 = page2 }, help);
			break;
		case 8:
			Obj ("ExitPopup");
			break;
		case 9:
			Obj ("MasterLoadingPopup");
			break;
		}
	}

	static void Game ()
	{
		// Layer 8 matches groundCheckLayerMask 1 << 8. The box is 1 high, so its top is at -4.38 +
		// 0.5 = -3.88.
		GameObject ground = Obj ("Ground", 0, -4.38f);
		ground.layer = 8;
		ground.AddComponent<BoxCollider2D> ().size = new Vector2 (100000, 1);

		GameObject player = Obj ("Player", 0, -2.18f);
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<Animator> ();
		// A 2 by 3 box with offset -0.2 on the player at -2.18 has its center at -2.38 and its
		// bottom at -2.38 - 1.5 = -3.88. That is right on the ground's top, where GroundCheck also
		// sits.
		BoxCollider2D body = player.AddComponent<BoxCollider2D> ();
		body.size = new Vector2 (2, 3);
		body.offset = new Vector2 (0, -0.2f);

		GameObject map = Obj ("MapTrigger", 50, 0);
		map.tag = "MapTrigger";
		// As a trigger, it is skipped by Rigidbody2D.Step, so the player never rests on it.
		map.AddComponent<BoxCollider2D> ().isTrigger = true;
		foreach (string name in new [] { "CountDown3", "CountDown2", "CountDown1", "CountDownGo", "IdealState", "PowerUpObj" })
			Obj (name).AddComponent<SpriteRenderer> ();
		GameObject.Find ("PowerUpObj").AddComponent<Animator> ();
		foreach (string name in new [] { "CircularRedTime", "ShieldTimerRed", "MagnetIndicator", "ImmuneIndicator" })
			Obj (name).AddComponent<Image> ();
		Obj ("BarBackground").AddComponent<RectTransform> ();

		// Fields set here are kept by Script; the Text and Image fields left empty are made under
		// Canvas.
		SainikCharacterController controller = new SainikCharacterController {
			minSwipeDistX = 50, minSwipeDistY = 50, mapMultiplier = 50,
			groundCheckTransform = Obj ("GroundCheck", 0, -3.88f, player.transform).transform,
			groundCheckLayerMask = 1 << 8,
			playerBody = player.AddComponent<Rigidbody2D> (),
			mapTrigger = map,
			countDown3 = GameObject.Find ("CountDown3"), countDown2 = GameObject.Find ("CountDown2"),
			countDown1 = GameObject.Find ("CountDown1"), countDownGo = GameObject.Find ("CountDownGo"),
			magnetIndicator = GameObject.Find ("MagnetIndicator"), immuneIndicator = GameObject.Find ("ImmuneIndicator"),
			YesBtn = PopUpButton ("YesBtn"), NoBtn = PopUpButton ("NoBtn")
		};
		Script (player, controller, Obj ("Canvas").transform);
		// Runs after Script, so the filled fields exist and Awake has run; Start comes in the next
		// Engine.Frame.
		controller.YesText.enabled = controller.NoText.enabled = controller.PopUptext.enabled = false;
	}

	/// <summary>
	/// Both the button and its image start off.
	/// </summary>
	static Button PopUpButton (string name)
	{
		GameObject button = Obj (name);
		button.AddComponent<Image> ().enabled = false;
		Button b = button.AddComponent<Button> ();
		b.enabled = false;
		return b;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		// Parenting comes before placing, so x and y are world coordinates: under a parent at (0,
		// 100), an object placed at (0, 0) gets local (0, -100).
		g.transform.SetParent (parent);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	// Fills what the scene left empty: clips and sprites, and a UI object under ui for each Text or
	// Image field (images start hidden); then adds the script, which wakes.
	static T Script<T> (GameObject g, T script, Transform ui) where T : MonoBehaviour
	{
		// GetFields sees public fields only. A field that already holds a value is skipped, which
		// is how the caller's settings survive.
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			if (f.GetValue (script) != null)
				continue;
			if (f.FieldType == typeof (AudioClip))
				f.SetValue (script, new AudioClip (f.Name));
			else if (f.FieldType == typeof (Sprite))
				f.SetValue (script, new Sprite ());
			else if (f.FieldType == typeof (Text))
				f.SetValue (script, Obj (f.Name, 0, 0, ui).AddComponent<Text> ());
			else if (f.FieldType == typeof (Image)) {
				Image image = Obj (f.Name, 0, 0, ui).AddComponent<Image> ();
				image.enabled = false;
				f.SetValue (script, image);
			}
		}
		// AddComponent runs Awake straight away, so Awake sees every field filled.
		return g.AddComponent (script);
	}
}
