using UnityEngine;

public class startGame : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		// Switches straight to the scene at build index 1 as soon as this object wakes.
		Application.LoadLevel(1);

	}
}
