/*
 * Runs a three-page instruction panel. A horizontal swipe or the up/down keys change
 * CuurentScreenNo, and Update then shows the matching Select image and the other pages' UnSelect
 * images. The InstScreen panel slides one page width for each change. isMovementDone blocks new
 * input until the previous slide has snapped into place. ActualPos holds the resting position each
 * slide is measured from and is updated after each snap. Escape or CloseClicked returns to the
 * menu by destroying the object named MasterInstruction.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionScript : MonoBehaviour {
	public int CuurentScreenNo = 1;
	private Vector2 startPos;
	
	public Vector3 endPos;
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	public bool isSwapDone;
	public bool isSwipeLeft;
	public bool isSwipeRight;
	public GameObject InstScreen;
	public GameObject InternalInstScreen1;
	public GameObject InternalInstScreen2;
	
	public float displacementSpeed;
	public Vector2 TargetPos;
	public Vector2 ActualPos;
	public float currentScreenPosX;
	public bool isupclicked;
	public bool isDownClicked;
	public float movementDistance;

	public Image Select1;
	public Image Select2;
	public Image Select3;

	public Image UnSelect1;
	public Image UnSelect2;
	public Image UnSelect3;

	public bool isMovementDone;
	public AudioClip BtnSound;
	
	
	// Use this for initialization
	void Start () 
	{
		GameMaster_singleton.GM.GameState = "InstructionState";
		isMovementDone = true;
		CuurentScreenNo = 1;
		ActualPos = InstScreen.transform.position;
		RectTransform rect = InternalInstScreen1.GetComponent<RectTransform>();
		RectTransform rect2 = InternalInstScreen2.GetComponent<RectTransform>();
		// The slide distance is the horizontal gap between the first two inner pages, so every
		// page is treated as this far from the next; pages at x 0 and 600 give 600.
		movementDistance = Mathf.Abs(rect.position.x - rect2.position.x);
		displacementSpeed = 5.0f;
		Select1.enabled = true;
		Select2.enabled = false;
		Select3.enabled = false;
		UnSelect1.enabled = false;
		UnSelect2.enabled = true;
		UnSelect3.enabled = true;
	}
	public void CloseClicked(){
		if (GameMaster_singleton.GM.isSoundPlaying) {
			AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0.0f, 0.0f, 0.0f));
		}
		GameMaster_singleton.GM.GameState = "MenuState";
		GameObject masterp = GameObject.Find ("MasterInstruction");
		DestroyObject (masterp);
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(GameMaster_singleton.GM.GameState == "InstructionState")
			{
				CloseClicked();
			}
			
		}
		
		// Rebuilt every frame from CuurentScreenNo, so the indicators follow a page change made
		// below by the next frame.
		switch(CuurentScreenNo)
		{
		case 1:
			Select1.enabled = true;
			Select2.enabled = false;
			Select3.enabled = false;
			UnSelect1.enabled = false;
			UnSelect2.enabled = true;
			UnSelect3.enabled = true;
			break;
		case 2:
			Select1.enabled = false;
			Select2.enabled = true;
			Select3.enabled = false;
			UnSelect1.enabled = true;
			UnSelect2.enabled = false;
			UnSelect3.enabled = true;
			break;
		case 3:
			Select1.enabled = false;
			Select2.enabled = false;
			Select3.enabled = true;
			UnSelect1.enabled = true;
			UnSelect2.enabled = true;
			UnSelect3.enabled = false;
			break;
		}
		
		// Only the first touch is read, and a swipe is judged from its Began and Ended positions
		// alone.
		if (Input.touchCount > 0) 
		{
			var touch = Input.touches[0];
			
			switch (touch.phase)
			{
			case (TouchPhase.Began):
				startPos = touch.position;
				break;
				
			case (TouchPhase.Ended):
				// Y and z are zeroed, so this is the absolute horizontal distance: start x 100,
				// end x 300 gives 200, a swipe if minSwipeDistX is below 200.
				var swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)) .magnitude;
				if (swipeDist > minSwipeDistX)
				{
					isSwapDone = true;
					var swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					
					// A finger moving right goes back a page and slides the panel right; the page
					// 1 and page 3 guards keep the number within 1 to 3.
					if (swipeValue > 0 && CuurentScreenNo != 1 && isMovementDone) //right swipe
					{
						isMovementDone = false;
						CuurentScreenNo--;
						isSwipeLeft = false;
						isSwipeRight = true;
						currentScreenPosX = InstScreen.transform.position.x;
					}
					
					else if (swipeValue < 0 && CuurentScreenNo != 3 && isMovementDone)  // Left Swipe
					{
						isMovementDone = false;
						CuurentScreenNo++;
						isSwipeLeft = true;
						isSwipeRight = false;
					}
				}        // swipeDist end
				break;
		 } 				// touch.phase end
			
		}					// touch.count end
		
		if(isSwipeLeft)
		{
			TargetPos = InstScreen.transform.position;
			// Moves 800 units per second of smoothed frame time, about 13.3 units a frame at 60
			// frames per second, so a 600-unit page takes roughly 45 frames.
			TargetPos.x = InstScreen.transform.position.x - (Time.smoothDeltaTime*800.0f);
			InstScreen.transform.position = TargetPos;
			// Once the panel has travelled a full page width from its resting position, it is
			// snapped to exactly one width from ActualPos so the last step's overshoot does not
			// build up across pages.
			if(Mathf.Abs(TargetPos.x - ActualPos.x) >= movementDistance)
			{
				isMovementDone = true;
				isSwipeLeft = false;
				isupclicked = false;
				TargetPos.x = ActualPos.x - movementDistance;
				InstScreen.transform.position = TargetPos;
				ActualPos = InstScreen.transform.position;
			}
		}
		if (isSwipeRight)
		{
			TargetPos = InstScreen.transform.position;
			TargetPos.x = InstScreen.transform.position.x + (Time.smoothDeltaTime*800.0f);
			InstScreen.transform.position = TargetPos;
			if(Mathf.Abs(TargetPos.x - ActualPos.x) >= movementDistance)
			{
				isMovementDone = true;
				isSwipeRight = false;
				isDownClicked = false;
				TargetPos.x = ActualPos.x + movementDistance;
				InstScreen.transform.position = TargetPos;
				ActualPos = InstScreen.transform.position;
			}
		}
		
		
		// GetKey is true on every frame a key is held; isupclicked blocks repeats until the left
		// slide finishes and clears it, so holding up advances one page per completed slide.
		if (Input.GetKey("up") && !isupclicked && CuurentScreenNo != 3 && isMovementDone)
		{
			isMovementDone = false;
			CuurentScreenNo++;
			isupclicked = true;
			isSwipeLeft = true;
			isSwipeRight = false;
			isDownClicked = false;
		}
		else if (Input.GetKey("down") && !isDownClicked && CuurentScreenNo != 1 && isMovementDone)
		{
			isMovementDone = false;
			CuurentScreenNo--;
			isDownClicked = true;
			isSwipeLeft = false;
			isSwipeRight = true;
			isupclicked = false;
		}
	}
	
}
