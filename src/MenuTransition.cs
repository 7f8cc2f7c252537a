/*
 * Drives the main menu. Start removes a leftover game-over or pause overlay, sets the menu state,
 * sets the music clip and plays or pauses it by the music setting, then starts
 * GetLeaderBoardUpdate. The button handlers play a click sound when sound is on, log an analytics
 * event and load scenes by index, mostly additively over the menu. GetLeaderBoardUpdate refills
 * the shared name, email and score lists and the player's own name, score and rank on
 * GameMaster_singleton.GM, which the leaderboard screen reads once in its Start.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;
using Pokkt;

public class MenuTransition : MonoBehaviour {
	public AudioClip BtnSound;
	public AudioClip menuSound;
	// Use this for initialization
	void Start () {
		// The previous state tells which overlay is still loaded, so it must be read before it is
		// overwritten with MenuState below.
		if (GameMaster_singleton.GM.GameState == "GameOverState") {
			GameObject masterGO = GameObject.Find ("MasterGameOver");
			DestroyObject (masterGO);
		} else if (GameMaster_singleton.GM.GameState == "PauseState") {
			if (GameMaster_singleton.GM.isSoundPlaying) {
				AudioSource.PlayClipAtPoint(BtnSound, new Vector3(0.0f,0.0f,0.0f));
			}
			GameObject masterGO = GameObject.Find ("MasterPause");
			DestroyObject (masterGO);
		}
		
		GameMaster_singleton.GM.GameState = "MenuState";
		
		GameMaster_singleton.GM.audio.clip = menuSound;
		if (GameMaster_singleton.GM.isMusicPlaying) {
			GameMaster_singleton.GM.audio.Play();
		}
		else {
			GameMaster_singleton.GM.audio.Pause();
		}
		StartCoroutine ("GetLeaderBoardUpdate");

	}

	public void PlayVideoInmobi()
	{
	}
	public void PlayVideoPokkt()
	{
		// A video is requested only when one is ready, using the configuration held on GM.
		if (PokktManager.IsVideoAvailable ()) {
			PokktManager.GetVideo(GameMaster_singleton.GM.pokktConfig);		
		}
	}
	void Awake()
	{
		Input.multiTouchEnabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) ) {
			if(GameMaster_singleton.GM.GameState == "MenuState")
			{
				Application.LoadLevelAdditive(8);
			}
			
		}
	}
	
	public void PlayGame()
	{
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint(BtnSound, transform.position);
		}
		GameMaster_singleton.GM.googleAnalytics.LogEvent("Main menu", "Button-Play-Clicked", "Play", 0);
		Application.LoadLevelAdditive(9);
		StartCoroutine(MyCoroutine());
	}
	IEnumerator MyCoroutine()
	{
		// WaitForSeconds counts scaled time, so the gap between the additive load and the full
		// load of scene 2 grows if Time.timeScale is lowered.
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(2);
	}
	
	
	public void InstructionClicked()
	{
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint(BtnSound, transform.position);
		}
		GameMaster_singleton.GM.googleAnalytics.LogEvent("Main menu", "Button-Help-Clicked", "Help", 0);
		Application.LoadLevelAdditive(7);
	}
	public void MenuSoundClicked()
	{
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint(BtnSound, transform.position);
		}
		GameMaster_singleton.GM.googleAnalytics.LogEvent("Main menu", "Button-Sound-Clicked", "Sound", 0);
		Application.LoadLevelAdditive(3);
	}
	
	public void MenuLeaderBoardClicked()
	{
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint(BtnSound, new Vector3(0.0f,0.0f,0.0f));
		}
		GameMaster_singleton.GM.googleAnalytics.LogEvent("Main menu", "Button-Leaderboard-Clicked", "Leaderboard", 0);
		Application.LoadLevelAdditive(4);
	}
	public IEnumerator GetLeaderBoardUpdate(){

		Debug.Log("GetLeaderBoardUpdate called");
		string baseString = "http://mobile.example/sainik_api/leaderboard.php?email=";
		// A null or empty email is appended unchanged, which leaves the query value empty; any
		// other email is URL-escaped.
		string appendString = string.IsNullOrEmpty(GameMaster_singleton.GM.MyEmail) ? GameMaster_singleton.GM.MyEmail : WWW.EscapeURL(GameMaster_singleton.GM.MyEmail);
		string finalString = baseString + appendString;
		Debug.Log("Final sring is " + finalString);
		
		WWW www = new WWW(finalString);
		
		// Wait for download to complete
		float elapsedTime = 0.0f;
		// Polls once a frame, adding up frame time, and gives up after 10 seconds; an unfinished
		// request or an error ends the coroutine with the lists untouched.
		while (!www.isDone) {
			elapsedTime += Time.deltaTime;
			if (elapsedTime >= 10f)
			{
				break;
			}
			yield return null;
		}
		
		if (!www.isDone || !string.IsNullOrEmpty(www.error)) {
			Debug.LogError (string.Format("Fail Whale!\n{0}", www.error));
			yield break;
		}
		
		string response = www.text;
		//parsing
		Debug.Log (elapsedTime + " : " + response);
		
		IDictionary RespDict = (IDictionary)Json.Deserialize (response);
		
		
		IDictionary dataDict = (IDictionary)RespDict ["data"];
		
		// The status is whichever value the dictionary enumerates first; a JSON boolean true
		// prints as True.
		object first = null;
		foreach (var value in RespDict.Values) {
			first = value;
			break;
		}
		string responseStatus = first.ToString ();
		
		Debug.Log("responseStatus " + responseStatus);
		if (responseStatus == "True") {
			
			IList leaderBoard = (IList)dataDict["leaderboard"];
			IList myLeaderboard = (IList)dataDict["my_score"];
			
			// The lists are cleared only on success and refilled in response order, so index i of
			// each list describes the same entry.
			GameMaster_singleton.GM.nameArray.Clear();
			GameMaster_singleton.GM.emailArray.Clear();
			GameMaster_singleton.GM.scoreArray.Clear ();
			foreach (IDictionary entry in leaderBoard) {
				Debug.Log (string.Format ("entry: {0}", entry ["name"]));
				GameMaster_singleton.GM.nameArray.Add (string.Format ("{0}", entry ["name"]));
				GameMaster_singleton.GM.emailArray.Add (string.Format ("{0}", entry ["email"]));
				GameMaster_singleton.GM.scoreArray.Add (string.Format ("{0}", entry ["score"]));
			}
			
			
			// If my_score has several entries, the name, score and rank of the last one are kept.
			foreach (IDictionary entry1 in myLeaderboard) {
				GameMaster_singleton.GM.MyName = string.Format ("{0}", entry1 ["name"]);
				GameMaster_singleton.GM.MyScore = string.Format ("{0}", entry1 ["score"]);
				GameMaster_singleton.GM.MyRank = string.Format ("{0}", entry1 ["rank"]);
				
			}
			
		}

	}
}
