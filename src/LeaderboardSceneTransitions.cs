/*
 * Fills the leaderboard screen in Start from the name and score lists on GameMaster_singleton.GM,
 * which the menu's fetch fills, and shows at most ten rows. When the player's own name is known,
 * it shows their score and rank and highlights each listed row whose name matches. Escape or
 * CloseClicked sets the menu state and destroys the object named MasterLeaderBoard.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardSceneTransitions : MonoBehaviour {

	public Text MyName;
	public Text MyScore;
	public Text MyRank;
	
	public Image Highlighter1, Highlighter2, Highlighter3, Highlighter4, Highlighter5;
	public Image Highlighter6, Highlighter7, Highlighter8, Highlighter9,  Highlighter10;
	public Text player1, player2, player3, player4, player5, player6, player7, player8, player9, player10;
	public Text playerSc1, playerSc2, playerSc3, playerSc4, playerSc5, playerSc6, playerSc7, playerSc8, playerSc9, playerSc10;
	
	public AudioClip BtnSound;

	void Awake()
	{
		// Input settings are global, so this turns off multi-touch for the whole app, not only
		// this screen.
		Input.multiTouchEnabled = false;
	}
	// Use this for initialization
	void Start () 
	{
		GameMaster_singleton.GM.GameState = "LeaderBoardState";
		Debug.Log("GameMaster_singleton.GM.nameArray " + GameMaster_singleton.GM.nameArray.Count);
		// Relies on scoreArray having at least as many entries as nameArray; entries past the
		// tenth fall through the switch and are not shown.
		for (int i = 0; i < GameMaster_singleton.GM.nameArray.Count; i++)
		{
			switch( i )
			{
			case 0:
				player1.text = GameMaster_singleton.GM.nameArray[0];
				playerSc1.text = GameMaster_singleton.GM.scoreArray[0];
				break;
				
			case 1:
				player2.text = GameMaster_singleton.GM.nameArray[1];
				playerSc2.text = GameMaster_singleton.GM.scoreArray[1];
				break;
				
			case 2:
				player3.text = GameMaster_singleton.GM.nameArray[2];
				playerSc3.text = GameMaster_singleton.GM.scoreArray[2];
				break;
				
			case 3:
				player4.text = GameMaster_singleton.GM.nameArray[3];
				playerSc4.text = GameMaster_singleton.GM.scoreArray[3];
				break;
				
			case 4:
				player5.text = GameMaster_singleton.GM.nameArray[4];
				playerSc5.text = GameMaster_singleton.GM.scoreArray[4];
				break;
				
			case 5:
				player6.text = GameMaster_singleton.GM.nameArray[5];
				playerSc6.text = GameMaster_singleton.GM.scoreArray[5];
				break;
				
			case 6:
				player7.text = GameMaster_singleton.GM.nameArray[6];
				playerSc7.text = GameMaster_singleton.GM.scoreArray[6];
				break;
				
			case 7:
				player8.text = GameMaster_singleton.GM.nameArray[7];
				playerSc8.text = GameMaster_singleton.GM.scoreArray[7];
				break;
				
			case 8:
				player9.text = GameMaster_singleton.GM.nameArray[8];
				playerSc9.text = GameMaster_singleton.GM.scoreArray[8];
				break;
				
			case 9:
				player10.text = GameMaster_singleton.GM.nameArray[9];
				playerSc10.text = GameMaster_singleton.GM.scoreArray[9];
				break;
				
			}
		}
		
		// An empty name skips the score, rank and highlighting, so those fields keep whatever text
		// they had in the scene.
		MyName.text = GameMaster_singleton.GM.MyName;
		
		if (!MyName.text.Equals(string.Empty)) {
			MyScore.text = GameMaster_singleton.GM.MyScore;
			for (int i = 0; i < GameMaster_singleton.GM.nameArray.Count; i++) {
				// Every row matching the name is highlighted, so a name listed twice lights two
				// rows.
				if (MyName.text.CompareTo (GameMaster_singleton.GM.nameArray [i]) == 0) { // Yes, both are equals
					PlayerPrefs.Save();
					switch (i) {
					case 0:
						// The highlighter fields are already Images; GetComponent returns the
						// Image on the same GameObject.
						Highlighter1.GetComponent<Image> ().enabled = true;
						break;
						
					case 1:
						Highlighter2.GetComponent<Image> ().enabled = true;
						break;

					case 2:
						Highlighter3.GetComponent<Image> ().enabled = true;
						break;
						
					case 3:
						Highlighter4.GetComponent<Image> ().enabled = true;
						break;
						
					case 4:
						Highlighter5.GetComponent<Image> ().enabled = true;
						break;

					case 5:
						Highlighter6.GetComponent<Image> ().enabled = true;
						break;
						
					case 6:
						Highlighter7.GetComponent<Image> ().enabled = true;
						break;
						
					case 7:
						Highlighter8.GetComponent<Image> ().enabled = true;
						break;
						
					case 8:
						Highlighter9.GetComponent<Image> ().enabled = true;
						break;
						
					case 9:
						Highlighter10.GetComponent<Image> ().enabled = true;
						break;
					}
				}
			}
			MyRank.text = GameMaster_singleton.GM.MyRank;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) ) {
			// The state check stops Escape from closing this screen once another screen has set a
			// different game state.
			if(GameMaster_singleton.GM.GameState == "LeaderBoardState")
			{
				CloseClicked();
			}
			
		}
		
	}
	
	public void CloseClicked()
	{
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint(BtnSound, new Vector3(0.0f,0.0f,0.0f));
		}
		GameMaster_singleton.GM.GameState = "MenuState";
		GameObject master = GameObject.Find ("MasterLeaderBoard");
		DestroyObject (master);
	}


}
