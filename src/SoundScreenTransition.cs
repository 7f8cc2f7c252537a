/*
 * Drives a settings screen where music and sound are each shown by an On/Off pair of UI objects,
 * and a toggle is drawn by swapping the y positions of the pair. Start aligns the pairs with the
 * flags on GameMaster_singleton.GM, and each click handler swaps its pair and flips the matching
 * flag, so positions stay in step with the flags only while every change goes through these
 * handlers. Closing sets GameState to "MenuState" and destroys the object named MasterSound.
 */
using UnityEngine;

public class SoundScreenTransition : MonoBehaviour {

	public AudioClip BtnSound;
	/// <summary>
	/// GameObject.Find returns only active objects, so all four named objects must be active here
	/// or GetComponent throws NullReferenceException.
	/// </summary>
	private void Start () {

		GameMaster_singleton.GM.GameState="SettingState";

		GameObject OffMusic  = GameObject.Find ("OffMusic");
		RectTransform OffMusic_RT =OffMusic.GetComponent<RectTransform>();

		GameObject OnMusic  = GameObject.Find ("OnMusic");
		RectTransform OnMusic_RT =OnMusic.GetComponent<RectTransform>();

		GameObject OffSound  = GameObject.Find ("OffSound");
		RectTransform OffSound_RT =OffSound.GetComponent<RectTransform>();

		GameObject OnSound  = GameObject.Find ("OnSound");
		RectTransform OnSound_RT =OnSound.GetComponent<RectTransform>();
		
		if(GameMaster_singleton.GM.isMusicPlaying){

			// The swap keeps each x and sets z to 0: with OffMusic at y 100 and OnMusic at y 200,
			// they end at 200 and 100.
			float OffMusic_Pos=OffMusic_RT.position.y;

			OffMusic_RT.position=new Vector3(OffMusic_RT.position.x,OnMusic_RT.position.y,0);
			OnMusic_RT.position=new Vector3(OnMusic_RT.position.x,OffMusic_Pos,0);
		
		}

		
		if(GameMaster_singleton.GM.isSoundPlaying){
			
			float OffSound_Pos=OffSound_RT.position.y;
			
			OffSound_RT.position=new Vector3(OffSound_RT.position.x,OnSound_RT.position.y,0);
			OnSound_RT.position=new Vector3(OnSound_RT.position.x,OffSound_Pos,0);
			
		}
		
	}
	

	private void Awake () {

		Input.multiTouchEnabled = false;
	
	}


	private void Update(){
		
		// The state check keeps Escape from closing again once ClouseClicked has switched
		// GameState to "MenuState".
		if (Input.GetKeyDown(KeyCode.Escape) && GameMaster_singleton.GM.GameState == "SettingState")
		{
			ClouseClicked();
			
		}

		
	}


	/// <summary>
	/// This handler sets isMusicPlaying to true and resumes GM.audio; MusicOnClicked does the
	/// reverse and pauses it.
	/// </summary>
	public void MusicOffClicked(){

		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
		}

		GameObject OffMusic  = GameObject.Find ("OffMusic");
		RectTransform OffMusic_RT =OffMusic.GetComponent<RectTransform>();
		
		GameObject OnMusic  = GameObject.Find ("OnMusic");
		RectTransform OnMusic_RT =OnMusic.GetComponent<RectTransform>();
		
		float OffMusic_Pos=OffMusic_RT.position.y;
		
		OffMusic_RT.position=new Vector3(OffMusic_RT.position.x,OnMusic_RT.position.y,0);
		OnMusic_RT.position=new Vector3(OnMusic_RT.position.x,OffMusic_Pos,0);


		GameMaster_singleton.GM.isMusicPlaying=true;

		GameMaster_singleton.GM.audio.Play();

	}
	
	public void MusicOnClicked(){

		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
		}

		GameObject OnMusic  = GameObject.Find ("OnMusic");
		RectTransform OnMusic_RT =OnMusic.GetComponent<RectTransform>();
		
		GameObject OffMusic  = GameObject.Find ("OffMusic");
		RectTransform OffMusic_RT =OffMusic.GetComponent<RectTransform>();
		
		float OnMusic_Pos=OnMusic_RT.position.y;
		
		OnMusic_RT.position=new Vector3(OnMusic_RT.position.x,OffMusic_RT.position.y,0);
		OffMusic_RT.position=new Vector3(OffMusic_RT.position.x,OnMusic_Pos,0);
		
		
		GameMaster_singleton.GM.isMusicPlaying=false;
		
		GameMaster_singleton.GM.audio.Pause();
		
	}

	public void SoundOffClicked(){

		// The click is checked before the flag is set, so turning sound on from off plays no
		// click, while SoundOnClicked plays one before muting.
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
		}

		GameObject OffSound  = GameObject.Find ("OffSound");
		RectTransform OffSound_RT =OffSound.GetComponent<RectTransform>();
		
		GameObject OnSound  = GameObject.Find ("OnSound");
		RectTransform OnSound_RT =OnSound.GetComponent<RectTransform>();
		
		float OffSound_Pos=OffSound_RT.position.y;
		
		OffSound_RT.position=new Vector3(OffSound_RT.position.x,OnSound_RT.position.y,0);
		OnSound_RT.position=new Vector3(OnSound_RT.position.x,OffSound_Pos,0);
		
		
		GameMaster_singleton.GM.isSoundPlaying=true;
		
	}
	
	public void SoundOnClicked(){

		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
		}

		GameObject OnSound  = GameObject.Find ("OnSound");
		RectTransform OnSound_RT =OnSound.GetComponent<RectTransform>();
		
		GameObject OffSound  = GameObject.Find ("OffSound");
		RectTransform OffSound_RT =OffSound.GetComponent<RectTransform>();
		
		float OnSound_Pos=OnSound_RT.position.y;
		
		OnSound_RT.position=new Vector3(OnSound_RT.position.x,OffSound_RT.position.y,0);
		OffSound_RT.position=new Vector3(OffSound_RT.position.x,OnSound_Pos,0);
		
		
		GameMaster_singleton.GM.isSoundPlaying=false;
	}

	public void ClouseClicked(){

		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
		}


		GameMaster_singleton.GM.GameState="MenuState";

		GameObject MasterSound = GameObject.Find ("MasterSound");

		DestroyObject (MasterSound);

	}
}
