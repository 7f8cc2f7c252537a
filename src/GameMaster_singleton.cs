/*
 * Holds the state the screens share: the sound and music switches, the game state, score, coins,
 * distance and the leaderboard. Awake stores the instance in the static GM and marks its object to
 * survive full level loads. Another instance's Awake would take GM over.
 */
using UnityEngine;
using System.Collections.Generic;
using Pokkt;

/// <summary>
/// Lives across scenes and holds what the screens share; GM is its one instance.
/// </summary>
public class GameMaster_singleton : MonoBehaviour {

	public static GameMaster_singleton GM;

	public string GameState;
	public bool isSoundPlaying = true;
	public bool isMusicPlaying = true;
	public AudioSource audio;
	public GoogleAnalyticsV3 googleAnalytics;
	public PokktConfig pokktConfig = new PokktConfig ();

	public List<string> nameArray = new List<string> ();
	public List<string> emailArray = new List<string> ();
	public List<string> scoreArray = new List<string> ();
	public string MyName = string.Empty;
	public string MyScore = string.Empty;
	public string MyRank = string.Empty;
	public string MyEmail = string.Empty;

	public int score;
	public int coins;
	public int badge;
	public int totalDistanceTravel;

	void Awake () {
		GM = this;
		DontDestroyOnLoad (gameObject);
	}
}
