/*
 * Runs the player in a 2D endless runner: it plays a four-step countdown, then moves a Rigidbody2D
 * right at a fixed speed and handles jumps and slides from arrow keys or vertical swipes. Trigger
 * contacts drive play: coins add score, magnets and a coin-count shield start timed power-ups, map
 * triggers add markers to a progress bar, and obstacles start a death animation. PrintFloat then
 * ends the run or offers one rewarded video, and a successful view revives the player. Shared
 * state lives in GameMaster_singleton.GM (game state string, audio, score fields), and
 * Time.timeScale is set to 0 for pause and popups and back to 1 on resume.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Pokkt;
	
	public class SainikCharacterController : MonoBehaviour
		{	
		/// <summary>
		/// Minimum vertical swipe length, in screen pixels, measured from the touch start before a
		/// swipe counts as a jump or slide.
		/// </summary>
		public float minSwipeDistY;
		public float minSwipeDistX;
		/// <summary>
		/// Last requested move: 1 for jump, 2 for slide; it is also written to the animator's
		/// "State" integer.
		/// </summary>
		public int SainikState;

		public bool isPlayerRunning;
		public bool isPlayerJump;
		public bool isPlayerSlide;
		public bool isDie;

		public bool isManualJumpCheck;
		public Transform groundCheckTransform;
		/// <summary>
		/// Set by the ground overlap test and then replaced in the same step by the height test in
		/// SetColliderSize, so touch jumps see the height-based value.
		/// </summary>
		bool grounded;
		public LayerMask groundCheckLayerMask;
	
		public float speed = 10;
		public float trackDistance = 1500f;

		private Vector2 startPos;

		Animator animator;

		private bool showCountdown;
		public bool startGame;

		public int dieValue;

		public Text scoreCount;
		public Text totalDistanceCover;
		/// <summary>
		/// Counts MapTrigger contacts; updateMap uses it to place progress markers and stops adding
		/// them after 30.
		/// </summary>
		public float  trackDistanceCounter;
		public float mapMultiplier;
		public bool incrementBar;

	
		public GameObject mapTrigger;
		public Sprite mySprite;
		public GameObject countDown3;
		public GameObject countDown2;
		public GameObject countDown1;
		public GameObject countDownGo;
		
		/// <summary>
		/// Coins collected this run; it also gates the shield power-up and feeds the final score.
		/// </summary>
		int coins;
		int badge;

		public bool isPowerOn;
		public bool isMagnetPowerOn;
		public bool isShieldPowerOn;

		public bool isGamePause;
		public float timeTofade;
		private SpriteRenderer countDown3Renderer;
		private SpriteRenderer countDown2Renderer;
		private SpriteRenderer countDown1Renderer;
		private SpriteRenderer countDownGoRenderer;


		public Rigidbody2D playerBody;
		/// <summary>
		/// Number of shields granted so far; it raises the coin count needed for the next one.
		/// </summary>
		public int immunePowerCouter;
		public bool startFirst;
		public bool startSecond;
		public bool startThird;
		public bool StartGo;
		public float targetScale;
		public float scaleSpeed;
		/// <summary>
		/// Current alpha of each countdown sprite, reduced by 1% every physics step while that
		/// sprite is animating.
		/// </summary>
		public float alphaOne;
		public float alphaTwo;
		public float alphaThree;
		public float alphaFour;

		public AudioClip coinCollectSound ;
		public AudioClip collectMagnetSound ;
	
		public AudioClip BtnSound ;
		public AudioClip ingameBackMusic ;
		public AudioClip characterFallSound ;

		public GameObject ImmunePower;

		public bool isFingerActionStart;
		public bool isStartDistanceMeterNow;
		public int distanceTravel;
	
		public bool isBlinkStartMagnet;
		public GameObject magnetIndicator;
		public bool isBlinkStartImmune;
		public GameObject immuneIndicator;
		public bool isTriggerForDie;
		/// <summary>
		/// Keeps one Escape press from reopening the pause scene; PauseBtnClicked clears it.
		/// </summary>
		private bool isBackButtonClicked;
		/// <summary>
		/// Set once a rewarded video has closed, so the revive offer appears only once per run.
		/// </summary>
		private bool isWatchAddOnce;
		/// <summary>
		/// Set by the video-closed handler and consumed by FixedUpdate, which then revives the
		/// player.
		/// </summary>
		private bool isAddWatchSuccesfully;
		/// <summary>
		/// True while a video is being requested or shown, so that OnApplicationPause does not open
		/// the pause scene when the app resumes.
		/// </summary>
		private bool isWatchAdBtnClicked;


		public Image Blackbackground;
		public Image PopUpBack;
		public Button YesBtn;
		public Button NoBtn;
		public Image YesBtnImage;
		public Image NoBtnImage;

		public Text YesText;
		public Text NoText;
		public Text PopUptext;
		/// <summary>
		/// First obstacle that killed the player; FunctionCallAfterWatchingAd destroys it so the
		/// revived player can pass.
		/// </summary>
		public GameObject playerHitObstacle;
		// Use this for initialization
		void Awake ()
		{
			// Plays the button click when this scene loads while the shared state still reads
			// "PauseState".
			if (GameMaster_singleton.GM.GameState == "PauseState" && GameMaster_singleton.GM.isSoundPlaying) {
				AudioSource.PlayClipAtPoint (BtnSound, new Vector3 (0, 0, 0));
			}

			// function is called once rewarded ad watching is complete
			PokktManager.Dispathcer.VideoClosedEvent += (string message) => {
				Debug.Log("PokktManager video complete event called"); 
				isWatchAdBtnClicked = false;
				Time.timeScale = 1;
				isWatchAddOnce = true;
				isAddWatchSuccesfully = true;

				if(GameMaster_singleton.GM.isMusicPlaying)
				{    
					GameMaster_singleton.GM.audio.Play();
				}  
			
				Debug.Log("PokktManager video complete event ended"); 
			};

		}



		void Start ()
		{       
			//destroy the masterloading panel
			GameObject canvas = GameObject.Find ("MasterLoadingPopup");		
			// Removes the loading popup left from the previous scene, looked up by name.
			Destroy (canvas);

			Debug.Log ("start game");

			GameMaster_singleton.GM.GameState = "IngameState";
			// Switches the shared audio source to in-game music, then pauses it at once if music
			// is turned off.
			GameMaster_singleton.GM.audio.clip = ingameBackMusic;		
			GameMaster_singleton.GM.audio.Play ();  

			if (!GameMaster_singleton.GM.isMusicPlaying) {	
				GameMaster_singleton.GM.audio.Pause ();
			} else {
				GameMaster_singleton.GM.audio.Play ();      
			}


			// At 0.2 × 7 the countdown sprites grow 1.4 scale units per second; from a scale of 1
			// they pass the 1.6 target after about 0.43 s.
			scaleSpeed = 0.2f;
			targetScale = 1.6f;
			timeTofade = 25f;
			countDown3Renderer = countDown3.GetComponent<SpriteRenderer> ();
			countDown2Renderer = countDown2.GetComponent<SpriteRenderer> ();
			countDown1Renderer = countDown1.GetComponent<SpriteRenderer> ();
			countDownGoRenderer = countDownGo.GetComponent<SpriteRenderer> ();

			alphaOne = countDown3Renderer.color.a;
			alphaTwo = countDown2Renderer.color.a;
			alphaThree = countDown1Renderer.color.a;
			alphaFour = countDownGoRenderer.color.a;

			// Only the "3" sprite is moved here; each later sprite is set to y = 0 on every step
			// while it animates.
			Vector2 countDownPosition = countDown3Renderer.transform.position;
			countDownPosition.y = 0f ; 
			countDown3Renderer.transform.position = countDownPosition;   

			// Both power flags are still false here, so these calls reset the two timer images to
			// full and hide them.
			ShowMagnetCircularTimer ();
			ShowImmuneCircularTimer ();

			this.startGame = false;

			// The sprite and animator stay frozen until MyCoroutine calls animationStart on the
			// next frame.
			StartCoroutine (MyCoroutine ());
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;

			animator = GetComponent<Animator> ();
			animator.speed = 0;

			StartCoroutine (getReady ());
			immunePowerCouter = 0;
			startFirst = true;
			startSecond = false;
			startThird = false;
			StartGo = false;

			isFingerActionStart = false;
			isStartDistanceMeterNow = false;
		
			isBlinkStartMagnet = false;
			isTriggerForDie = false;

			isBackButtonClicked = false;

			isWatchAddOnce = false;

			isAddWatchSuccesfully = false;

			isWatchAdBtnClicked = false;

			playerHitObstacle = null;

			/// to use for the power up initialisation
			ImmunePower = GameObject.Find ("PowerUpObj").gameObject;
	

		}
	
	
		/// <summary>
		/// Holds showCountdown true for four seconds; OnGUI reads it.
		/// </summary>
		IEnumerator getReady ()
		{
			showCountdown = true;		
		   	yield return new WaitForSeconds (1);
  			yield return new WaitForSeconds (1);
			yield return new WaitForSeconds (1);
			yield return new WaitForSeconds (1);
			showCountdown = false;
							
		}

		IEnumerator MyCoroutine ()
		{		
			// A zero-second wait resumes on the next frame, so animationStart runs after Start has
			// finished.
			yield return new WaitForSeconds (0);
			animationStart ();

		}
		/// <summary>
		/// Shield power-up: it turns on the "IsPowerUpOn" animation, starts 3 s of blinking at 8 s,
		/// turns the animation off at 9 s and clears isPowerOn at 10 s. The blinking runs about 1 s
		/// past that.
		/// </summary>
		IEnumerator MyPowerUpTime ()
		{
			GameObject anim = GameObject.Find ("PowerUpObj").gameObject;
			Animator animObj = anim.GetComponent<Animator> ();
			animObj.SetBool ("IsPowerUpOn", true);
			yield return new WaitForSeconds (8);
			BlinkPlayer (15, anim);
	
				
			yield return new WaitForSeconds (1);
			animObj.SetBool ("IsPowerUpOn", false);
			yield return new WaitForSeconds (1);
			isPowerOn = false;
		}


		/// <summary>
		/// Magnet stays on for 10 s of scaled time; the magnet timer image follows this flag.
		/// </summary>
		IEnumerator MagnetPoerOn ()
		{			
			isMagnetPowerOn = true; 
			yield return new WaitForSeconds (10);
			isMagnetPowerOn = false; 
						
		}
	

		void BlinkMagnet (int numBlinks, GameObject RedCircle, GameObject MagnetIndicator)
		{
			StartCoroutine (DoBlinksMagnet (numBlinks, 0.2f, RedCircle, MagnetIndicator)); 
		}

		/// <summary>
		/// Toggles only the indicator image every interval, so 46 toggles at 0.2 s take 9.2 s. On
		/// death it stops early with the indicator visible; otherwise it ends with both images
		/// visible.
		/// </summary>
		IEnumerator DoBlinksMagnet (int numBlinks, float seconds, GameObject RedCircle, GameObject MagnetIndicator)
		{
			for (int i = 0; i < numBlinks; i++) {				
				MagnetIndicator.GetComponent<Image> ().enabled = !MagnetIndicator.GetComponent<Image> ().enabled;
				yield return new WaitForSeconds (seconds);

				if (isDie) {
					MagnetIndicator.GetComponent<Image> ().enabled = true;
					yield break; 
				}
							

			}	

			RedCircle.GetComponent<Image> ().enabled = true;
			MagnetIndicator.GetComponent<Image> ().enabled = true;
			
		}

		void BlinkImmunePower (int numBlinks, GameObject RedCircle, GameObject immuneIndicator)
		{
			StartCoroutine (DoBlinksImmune (numBlinks, 0.2f, RedCircle, immuneIndicator)); 
		}

		/// <summary>
		/// Toggles both the red circle and the indicator each interval. When it ends, or when the
		/// player dies, it shows the indicator but leaves the circle as the last toggle left it.
		/// </summary>
		IEnumerator DoBlinksImmune (int numBlinks, float seconds, GameObject RedCircle, GameObject immuneIndicator)
		{
			for (int i = 0; i < numBlinks; i++) {
				RedCircle.GetComponent<Image> ().enabled = !RedCircle.GetComponent<Image> ().enabled;
				immuneIndicator.GetComponent<Image> ().enabled = !immuneIndicator.GetComponent<Image> ().enabled;
				yield return new WaitForSeconds (seconds);

				if (isDie) {
					immuneIndicator.GetComponent<Image> ().enabled = true;
					yield break; 
				}

			}	
			immuneIndicator.GetComponent<Image> ().enabled = true;
			
		}

		/// <summary>
		/// Called every physics step. While the magnet is on, it drains the fill by deltaTime/10,
		/// so a full circle empties over 10 s. It starts the blink once per activation, using
		/// isBlinkStartMagnet as a latch. When the magnet is off, it resets the fill to full, hides
		/// the image and re-arms the latch.
		/// </summary>
		void ShowMagnetCircularTimer ()
		{
			if (isMagnetPowerOn) { 
				float timeRemain = 10f;
				GameObject circularTimer = GameObject.Find ("CircularRedTime");
				Image timerCircular = circularTimer.GetComponent<Image> ();
				timerCircular.canvasRenderer.SetAlpha (1f);
				timerCircular.fillAmount -= 1.0f / timeRemain * Time.deltaTime;
				if (!isBlinkStartMagnet) {
					isBlinkStartMagnet = true;
					BlinkMagnet (46, circularTimer, magnetIndicator);
				}
			} else {
				GameObject circularTimer = GameObject.Find ("CircularRedTime");
				Image timerCircular = circularTimer.GetComponent<Image> ();
				isBlinkStartMagnet = false;

				timerCircular.fillAmount = 1f;
				timerCircular.canvasRenderer.SetAlpha (0f);

			}

		}
	

		/// <summary>
		/// Same pattern as the magnet timer, driven by isPowerOn and the "ShieldTimerRed" image.
		/// </summary>
		void ShowImmuneCircularTimer ()
		{
			if (isPowerOn) {
				float timeRemain = 10f;
				GameObject circularTimer = GameObject.Find ("ShieldTimerRed");
				Image timerCircular = circularTimer.GetComponent<Image> ();
				timerCircular.canvasRenderer.SetAlpha (1f);
				timerCircular.fillAmount -= 1.0f / timeRemain * Time.deltaTime;
				if (!isBlinkStartImmune) {
					isBlinkStartImmune = true;
					BlinkImmunePower (46, circularTimer, immuneIndicator);
				}

			} else {
				GameObject circularTimer = GameObject.Find ("ShieldTimerRed");
				Image timerCircular = circularTimer.GetComponent<Image> ();
				isBlinkStartImmune = false;	
				timerCircular.fillAmount = 1f;
				timerCircular.canvasRenderer.SetAlpha (0f);

			}

		}
	
	


	
		/// <summary>
		/// Starts the run: it resets the movement flags and the coin and badge counts, hides the
		/// idle placeholder sprite, shows this sprite and unfreezes the animator.
		/// </summary>
		void animationStart ()
		{
			isPlayerRunning = true;
			isPlayerJump = false;
			isPlayerSlide = false;		
			isDie = false;
			isManualJumpCheck = false;			
			incrementBar = false;
			coins = 0;
			badge = 0;
		
			playerBody = GetComponent<Rigidbody2D> ();
		
			this.startGame = true;
		

			GameObject player = GameObject.Find ("IdealState").gameObject;		
			player.GetComponent<SpriteRenderer> ().enabled = false;
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			animator.speed = 1;
		
		}

	void OnCollisionEnter2D(Collision2D other){
	}


	
		/// <summary>
		/// Tests a 0.2-unit circle at the ground check against the ground layers. Gravity is off on
		/// the ground, which resets the animator to state 0, and 2.2 in the air.
		/// </summary>
		void UpdateGroundedStatus ()
		{
			grounded = Physics2D.OverlapCircle (groundCheckTransform.position, .2f, groundCheckLayerMask);
			
			//jump condition check
			if (grounded) {				
				playerBody.gravityScale = 0f;
				animator.SetInteger ("State", 0);
			
			} else {
				playerBody.gravityScale = 2.2f;		
			}

		}


		void FixedUpdate ()
		{

			// Applies a revive that the video handler flagged; it is handled here so the change
			// happens inside the physics step.
			if (isAddWatchSuccesfully) {
				isAddWatchSuccesfully = false;
				FunctionCallAfterWatchingAd ();
			}

			if (Input.GetKeyDown (KeyCode.Escape) && !isBackButtonClicked) {
				isBackButtonClicked = true;
				if (GameMaster_singleton.GM.GameState == "IngameState") {
					PauseBtnClicked ();	
				}	
			
			}

			// The four countdown stages run as a chain. Each stage fades and grows its sprite
			// until its x scale passes targetScale, then destroys that renderer and starts the
			// next stage. The last stage turns on the distance display.
			if (startFirst) {			
			
				Color c = new Color (1f, 1f, 1f, (alphaOne -= alphaOne * 0.01f));
				countDown3Renderer.color = c;
				countDown3Renderer.transform.localScale += Vector3.one * Time.deltaTime * scaleSpeed * 7;

				if (countDown3Renderer.transform.localScale.x > targetScale) {
					startFirst = false;	
					startSecond = true;
					Destroy (countDown3Renderer);
				}
		
			}

			if (startSecond) {
				Vector2 countDownPosition = countDown2Renderer.transform.position;
				countDownPosition.y = 0f ; 
				countDown2Renderer.transform.position = countDownPosition;   

				Color c = new Color (1f, 1f, 1f, (alphaTwo -= alphaTwo * 0.01f));
				countDown2Renderer.color = c;
				countDown2Renderer.transform.localScale += Vector3.one * Time.deltaTime * scaleSpeed * 7;

				if (countDown2Renderer.transform.localScale.x > targetScale) {
					startSecond = false;	
					startThird = true;
					Destroy (countDown2Renderer);
				}

			}
	

			if (startThird) {
				Vector2 countDownPosition = countDown1Renderer.transform.position;
				countDownPosition.y = 0f ; 
				countDown1Renderer.transform.position = countDownPosition;              
				Color c = new Color (1f, 1f, 1f, (alphaThree -= alphaThree * 0.01f));
				
				countDown1Renderer.color = c;
				countDown1Renderer.transform.localScale += Vector3.one * Time.deltaTime * scaleSpeed * 7;
				
				if (countDown1Renderer.transform.localScale.x > targetScale) {
					startThird = false;	
					StartGo = true;
					Destroy (countDown1Renderer);
				}
				

			}

			if (StartGo) {
				Vector2 countDownPosition = countDownGoRenderer.transform.position;
				countDownPosition.y = 0f ; 
				countDownGoRenderer.transform.position = countDownPosition;

				Color c = new Color (1f, 1f, 1f, (alphaFour -= alphaFour * 0.01f));
				
				countDownGoRenderer.color = c;
				countDownGoRenderer.transform.localScale += Vector3.one * Time.deltaTime * scaleSpeed * 7;
				
				if (countDownGoRenderer.transform.localScale.x > targetScale) {
					StartGo = false;	
				
					Destroy (countDownGoRenderer);
					isStartDistanceMeterNow = true;
				}

			}
		
			if (this.startGame) {
				// Coins needed for the next shield, 80n + 40: n = 0 needs more than 40 coins, n =
				// 1 more than 120, n = 2 more than 200.
				int immunePowerDistance = (40 * (immunePowerCouter + 1)) + (immunePowerCouter * 40);
				if (coins > immunePowerDistance) {
					
					// The shield starts only once the player is past x = 5 and no shield is
					// active.
					if (transform.position.x > 5 && !isPowerOn) {
						StartCoroutine (MyPowerUpTime ());
						isPowerOn = true;
						immunePowerCouter++;
						GameMaster_singleton.GM.googleAnalytics.LogEvent ("Game screen", "Collectable-Shield-Collected", "Shield booster ", 0);

					}

				}								
				// The distance shown is the integer x position minus 22; for example, x = 30.7
				// truncates to 30 and shows 8. Negative values are not displayed.
				distanceTravel = (int)playerBody.transform.position.x - 22;
		
				if (distanceTravel >= 0 && isStartDistanceMeterNow) {
					totalDistanceCover.text = distanceTravel.ToString ();	
				}
				


				ShowMagnetCircularTimer ();
				ShowImmuneCircularTimer ();

				//call this for character dieing state
				if (!isDie) {
					UpdateGroundedStatus ();
					Vector2 mySpeed = playerBody.velocity;
					mySpeed.x = speed;
					playerBody.velocity = mySpeed;
					SetColliderSize ();
				} else {
					UpdateGroundedStatus ();
					Vector2 mySpeed = playerBody.velocity;
					mySpeed.x = 0;
					playerBody.velocity = mySpeed;
				}


				// Slide state comes from the animator's current state, so SetColliderSize uses the
				// value from the previous step.
				if (animator.GetCurrentAnimatorStateInfo (0).IsName ("Slide")) {
					isPlayerSlide = true;	
				} else {
					isPlayerSlide = false;	
				}


				//get the status from the keys
				if (Input.GetKey ("up") && !isDie) { 
					
					SainikState = 1;

					//check for the current state
					if (isPlayerRunning && !isDie) {
						animator.SetInteger ("State", SainikState);	
						playerBody.velocity = new Vector2 (7f, 8.3f);			
					} 
				
					
				} else if (Input.GetKey ("down")) {
					SainikState = 2;
					//check for the current state
					if (isPlayerRunning && !isDie) {
						animator.SetInteger ("State", SainikState);	
					}				
				}

				// Any touch marks the game as in play. A swipe acts once per touch, because
				// isFingerActionStart is cleared after the first jump or slide, and only when
				// grounded. The swipe direction comes from the sign of the vertical change.
				if (Input.touchCount > 0) {
					GameMaster_singleton.GM.GameState = "IngameState";
					Touch touch = Input.touches [0];
                
					switch (touch.phase) {
					case TouchPhase.Began:                   
						startPos = touch.position;
						isFingerActionStart = true;
						break;
                    
					case TouchPhase.Moved:
						float swipeDistVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
                    
						if (swipeDistVertical > minSwipeDistY) {
							float swipeValue = Mathf.Sign (touch.position.y - startPos.y);
                        
							if (isFingerActionStart) {
								if (swipeValue > 0 && grounded) {		
                                
									SainikState = 1;
                                
									//check for the current state
									if (isPlayerRunning && !isDie) {
										animator.SetInteger ("State", SainikState);	
										playerBody.velocity = new Vector2 (7f, 8.3f);	
										isFingerActionStart = false;
									} 
                            
								} else if (swipeValue < 0 && grounded) {
									SainikState = 2;
									//check for the current state
									if (isPlayerRunning && !isDie) {
										animator.SetInteger ("State", SainikState);	
										isFingerActionStart = false;
									}
								}

							}
						}
						break;
					}
				}

			}
		}
	
	
		void OnTriggerEnter2D (Collider2D col)
		{	
		
			if (col.gameObject.tag == "Obstacles") {
				// An obstacle ahead of the player plays "IsDeadOne" and one behind plays
				// "IsDeadSecond"; an active shield stops both. Either case puts the body to sleep,
				// snaps it to y = -2.18 and sets the standing collider. It also sets
				// isTriggerForDie, which stops SetColliderSize from changing the collider.
				if ((col.gameObject.transform.position.x > playerBody.transform.position.x) && !isPowerOn) {
					isTriggerForDie = true;
					playerBody.Sleep ();
					Vector2 Position = playerBody.transform.position;
					Position.y = -2.18f;
					playerBody.transform.position = Position;
					grounded = true;
					BoxCollider2D boxCollider = playerBody.GetComponent<BoxCollider2D> ();
					boxCollider.size = new Vector2 (2f, 3);
					boxCollider.offset = new Vector2 (0f, -0.2f);

					isPlayerRunning = false;
					isFingerActionStart = false;

					if (playerHitObstacle == null) {
						playerHitObstacle = col.gameObject;
					}


					animator.SetBool ("IsDeadOne", true);
					if (GameMaster_singleton.GM.isSoundPlaying) {
						AudioSource.PlayClipAtPoint (characterFallSound, transform.position); }
				}
			}

			if (col.gameObject.tag == "Obstacles") {
				if ((col.gameObject.transform.position.x < playerBody.transform.position.x) && !isPowerOn) {
					isTriggerForDie = true;
					playerBody.Sleep ();
					Vector2 Position = playerBody.transform.position;
					Position.y = -2.18f;
					playerBody.transform.position = Position;
					grounded = true;
					BoxCollider2D boxCollider = playerBody.GetComponent<BoxCollider2D> ();
					boxCollider.size = new Vector2 (2f, 3);
					boxCollider.offset = new Vector2 (0f, -0.2f);

					isPlayerRunning = false;
					isFingerActionStart = false;
				
					if (playerHitObstacle == null) {
						playerHitObstacle = col.gameObject;
					}

					animator.SetBool ("IsDeadSecond", true);
					if (GameMaster_singleton.GM.isSoundPlaying) {
						AudioSource.PlayClipAtPoint (characterFallSound, transform.position); }

				}
			}

			// Coins and magnets are checked as exclusive tags; each plays its sound only when
			// sound is on, then collects the item.
			if (col.gameObject.tag == "Coins") {               
				
					if (GameMaster_singleton.GM.isSoundPlaying) {
						AudioSource.PlayClipAtPoint (coinCollectSound, transform.position); }
                    
				
					
					CollectCoin (col);
				

			} else if (col.gameObject.tag == "Magnet") {                
				
					if (GameMaster_singleton.GM.isSoundPlaying) {
						AudioSource.PlayClipAtPoint (collectMagnetSound, transform.position); }
                    
		
					CollectMagnet (col);

					GameMaster_singleton.GM.googleAnalytics.LogEvent ("Game screen", "Collectable-Magnet-Collected", "Magnet booster ", 0);
		
			}


			// updateMap reads the counter before it is incremented, so the first trigger places
			// its marker at index 0.
			if (col.gameObject.tag == "MapTrigger") {
				updateMap ();
				trackDistanceCounter++;
			}


		}


	
	
	
		/// <summary>
		/// Removes the magnet object and starts its 10 s timer.
		/// </summary>
		void CollectMagnet (Collider2D coinCollider)
		{		
			Destroy (coinCollider.gameObject);		
			StartCoroutine (MagnetPoerOn ());

		}

		/// <summary>
		/// Counts the coin, removes it and updates the score text.
		/// </summary>
		void CollectCoin (Collider2D coinCollider)
		{    
			coins += 1;       
			Destroy (coinCollider.gameObject);         
			scoreCount.text = coins.ToString ();
						
		}
	

		void CollectBadges (Collider2D badgeCollider)
		{    
			badge += 1;        
			Destroy (badgeCollider.gameObject);							
		}



		/// <summary>
		/// Sizes the collider from height. Below y = -2 it uses a standing box (2 × 3) and marks
		/// the player as running; higher up it uses a wider box (3.5 × 2.5) raised by 0.7 and marks
		/// a jump. A slide then overrides either case with a low box (2 × 1.5) at -1.
		/// </summary>
		void SetColliderSize ()
		{ 
			if (!isTriggerForDie) {
				if ((playerBody.transform.position.y) < -2) {			
				
					grounded = true;
					BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D> ();
					boxCollider.size = new Vector2 (2f, 3);
					boxCollider.offset = new Vector2 (0f, -0.2f);
					isPlayerRunning = true;		
					isPlayerJump = false;
			
				} else {
				
					grounded = false;
					BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D> ();
					boxCollider.size = new Vector2 (3.5f, 2.5f);	
					boxCollider.offset = new Vector2 (0f, 0.7f);	
					isPlayerRunning = false;
					isPlayerJump = true;	
				}
		
				if (isPlayerSlide) {
					BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D> ();
					boxCollider.size = new Vector2 (2f, 1.5f);
					boxCollider.offset = new Vector2 (0f, -1f);
					
					isPlayerRunning = false;
					isPlayerJump = false;
					isPlayerSlide = true;
					
				}
			}
		}


		void OnGUI ()
		{
			if (showCountdown) {
				GUIStyle style = new GUIStyle ();
				style.fontSize = 60;
				style.fontStyle = FontStyle.Bold;			
				style.normal.textColor = Color.cyan;
			}
	   
		}


		void DisplayCoinsCount ()
		{
			GUIStyle style = new GUIStyle ();
			style.fontSize = 30;
			style.fontStyle = FontStyle.Bold;
			style.normal.textColor = Color.yellow;
		}

		/// <summary>
		/// Copies coins and badges to the shared state and draws a restart button only when the
		/// player is dead and grounded.
		/// </summary>
		void DisplayRestartButton ()
		{
			if (isDie && grounded) {
				GameMaster_singleton.GM.score = coins;
				GameMaster_singleton.GM.badge = badge;			
				Rect tapRect = new Rect (Screen.width * 0.35f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f);
			
				if (GUI.Button (tapRect, "Tap to restart!")) {
					Application.LoadLevel (1);
				}
			}
		}

		void BlinkPlayer (int numBlinks, GameObject spriteren)
		{
			StartCoroutine (DoBlinks (numBlinks, 0.1f, spriteren));
		}

		/// <summary>
		/// Makes numBlinks × 2 toggles at the given interval and ends visible; for example, 15
		/// blinks at 0.1 s take 3 s.
		/// </summary>
		IEnumerator DoBlinks (int numBlinks, float seconds, GameObject spriteren)
		{
			for (int i = 0; i < numBlinks * 2; i++) {
				spriteren.GetComponent<SpriteRenderer> ().enabled = !spriteren.GetComponent<SpriteRenderer> ().enabled;
				yield return new WaitForSeconds (seconds);
			}	
			spriteren.GetComponent<SpriteRenderer> ().enabled = true;
			
		}


	/// <summary>
	/// Stops time and loads scene 5 on top of this one, then allows Escape to pause again.
	/// </summary>
	public void PauseBtnClicked(){
        Debug.Log("PauseBtnClicked called");
			if (GameMaster_singleton.GM.isSoundPlaying) {
				AudioSource.PlayClipAtPoint (BtnSound, transform.position); }
		
			isGamePause = true;
			Time.timeScale = 0f;
			Application.LoadLevelAdditive (5);
			isBackButtonClicked = false;
			GameMaster_singleton.GM.googleAnalytics.LogEvent ("Game screen", "Button-Pause-Clicked", "Pause", 0);
  
    }

	/// <summary>
	/// Takes a death stage code. Codes 1 and 2 record dieValue and stop the forward speed. Codes 5
	/// and 6 freeze time and show the revive popup if no video has been watched yet and one is
	/// available; otherwise they go straight to game over through NoBtnClicked. Any other value
	/// does nothing.
	/// </summary>
	public void PrintFloat(float theValue){
		if (theValue == 1f) {
			isDie = false;
			dieValue = 1;
			speed = 0f;
		
		} else if (theValue == 2f) {		
			isDie = false;
			dieValue = 2;
			speed = 0f;
			
		} else if (theValue == 5f) {
				if (!isWatchAddOnce  && PokktManager.IsVideoAvailable ()) {
						Time.timeScale = 0f;
						addAddToSurvivePopUp ();
				} else {
						NoBtnClicked ();
				}
		} else if (theValue == 6f) {
				if (!isWatchAddOnce  && PokktManager.IsVideoAvailable ()) {
						Time.timeScale = 0f;
						addAddToSurvivePopUp ();
				} else {
						NoBtnClicked ();

				}
		}

	}

	/// <summary>
	/// Marks the player dead, freezes the animation, saves the final values, then loads scene 6 on
	/// top of this one.
	/// </summary>
	void addGameOverScene(){
		isDie = true;
		dieValue = 5;
		animator.speed = 0;	
		ValueUpdateAfterPlayerDie();
		Application.LoadLevelAdditive(6);
	}

	/// <summary>
	/// Shows the popup backdrop, buttons and button images; the text elements are not switched on
	/// here.
	/// </summary>
	void addAddToSurvivePopUp(){
	
		Blackbackground.enabled = true;
		PopUpBack.enabled = true;
		YesBtn.enabled = true;
		NoBtn.enabled = true;
		YesBtnImage.enabled = true;
		NoBtnImage.enabled = true;
		
		YesBtn.GetComponent<Image> ().enabled = true;
		
		NoBtn.GetComponent<Image> ().enabled = true;
	}

	/// <summary>
	/// Does nothing if no video is available. Otherwise it hides the popup, flags that a video is
	/// in progress, requests the video and pauses music. The revive waits for the video-closed
	/// handler.
	/// </summary>
	public void YesBtnClicked(){
		if (PokktManager.IsVideoAvailable ()) {

			YesBtn.enabled = false;
			NoBtn.enabled = false;
		
			YesText.enabled = false;
			NoText.enabled = false;
			PopUptext.enabled = false;
			Blackbackground.enabled = false;
			PopUpBack.enabled = false;
			YesBtnImage.enabled = false;
			NoBtnImage.enabled = false;

				//show the ad
			isWatchAdBtnClicked = true;
			PokktManager.GetVideo (GameMaster_singleton.GM.pokktConfig);
			GameMaster_singleton.GM.googleAnalytics.LogEvent ("Watch video POP-UP", "Button-Yes-Clicked", "Watch video", 0);

			if (GameMaster_singleton.GM.isMusicPlaying) {
				GameMaster_singleton.GM.audio.Pause ();
			}
		}
	}
	
	public void NoBtnClicked(){

			
			// Restores time scale before game over, because the popup was opened with time
			// stopped.
			Time.timeScale = 1f;
			
			Blackbackground.enabled = false;
			PopUpBack.enabled = false;
			YesBtn.enabled = false;
			NoBtn.enabled = false;
		
			YesText.enabled = false;
			NoText.enabled = false;
			PopUptext.enabled = false;
				
				
			YesBtnImage.enabled = false;
			NoBtnImage.enabled = false;
			
			YesBtn.GetComponent<Image> ().enabled = false;
			
			NoBtn.GetComponent<Image> ().enabled = false;
			
			addGameOverScene ();
			GameMaster_singleton.GM.googleAnalytics.LogEvent ("Watch video POP-UP", "Button-NO-Clicked", "Watch video", 0);
		
	}
	
	void updateMap(){	
		
		// Only counter values 0 to 29 add a marker, so the bar holds at most 30. Each call moves
		// the trigger forward by mapMultiplier so that it fires again further on. It places a 21 ×
		// 14 marker at x = -281.6 + 19.6 × counter, which is -281.6 for the first and 286.8 for
		// the 30th.
		if(trackDistanceCounter<=29){
			
			Vector2 mapTriggerPosition = mapTrigger.transform.position;
			mapTriggerPosition.x = mapMultiplier + mapTrigger.transform.position.x;        
			mapTrigger.transform.position = mapTriggerPosition;     	
			
				  
			
			GameObject trackBarWithmask = GameObject.Find ("BarBackground");			
			RectTransform barBackgroundTransform = trackBarWithmask.GetComponent<RectTransform>();
			
			GameObject childImage = new GameObject ("AMapImage");
			childImage.transform.SetParent (barBackgroundTransform.transform);
			RectTransform rtrChildImage = childImage.AddComponent<RectTransform> ();
			rtrChildImage.anchorMin = new Vector2 (0.5f, 1);
			rtrChildImage.anchorMax = new Vector2 (0.5f, 1);
			rtrChildImage.offsetMin = new Vector2 (0, 0);
			rtrChildImage.offsetMax = new Vector2 (0, 0);
			
			rtrChildImage.localPosition = new Vector3 (-281.6f + (trackDistanceCounter * 19.6f), 2,0);
			rtrChildImage.sizeDelta = new Vector2 (21f, 14f);
			rtrChildImage.localScale = new Vector3(1f, 1, 1);
			childImage.AddComponent<Image> ().sprite = mySprite;					
			childImage.AddComponent<CanvasRenderer> ();

		}
		
		
	}
		


	/// <summary>
	/// On resume from the background, it pauses the game and loads scene 5, unless a video was
	/// being shown or the game is not in play.
	/// </summary>
	private void OnApplicationPause(bool paused) {
		if (!paused) {
			if (!isWatchAdBtnClicked && GameMaster_singleton.GM.GameState == "IngameState") {
				isGamePause = true;
				Time.timeScale = 0f;
				Application.LoadLevelAdditive (5);
			}
		}
	}



	
	void resetValuesAfterPlayerDie(){
		isMagnetPowerOn = false;
		isPowerOn = false;
	}

	 /// <summary>
	 /// Publishes the run results; for example, 12 coins and a distance of 150 give a score of 162.
	 /// It then clears both power flags.
	 /// </summary>
	 void ValueUpdateAfterPlayerDie(){
		GameMaster_singleton.GM.coins = coins;
		GameMaster_singleton.GM.score = (coins + distanceTravel);	
		GameMaster_singleton.GM.MyScore = (coins + distanceTravel).ToString ();	
		GameMaster_singleton.GM.totalDistanceTravel = distanceTravel;
		resetValuesAfterPlayerDie();
		
	}

	/// <summary>
	/// Revives the player: it restores time, speed 10 and the running state, resets the death
	/// animator flags and lets the collider update again. It also hides the popup and destroys the
	/// obstacle that caused the death so the player does not hit it again.
	/// </summary>
	public void FunctionCallAfterWatchingAd(){
		Time.timeScale = 1;
		isDie = false;
		startGame = true;
		dieValue = 0;
		speed = 10f;
		isTriggerForDie = false;
		
		animator.SetBool ("DieTrigger", true);
		animator.SetBool ("IsDeadOne", false);
		animator.SetBool ("IsDeadSecond", false);
		
		GameMaster_singleton.GM.GameState = "IngameState";
		animator.SetInteger ("State", 0);
		isPlayerRunning = true;
		
		Blackbackground.enabled = false;
		PopUpBack.enabled = false;
		YesBtn.enabled = false;
		NoBtn.enabled = false;
		
		YesText.enabled = false;
		NoText.enabled = false;
		PopUptext.enabled = false;
		
		
		YesBtnImage.enabled = false;
		NoBtnImage.enabled = false;
		
		//remove the hit obstacle at the time of the death
		Debug.Log ("before playerHitObstacle destoy ");
		GameObject.DestroyObject (playerHitObstacle);
		Debug.Log ("after playerHitObstacle destoy ");
		
		YesBtn.GetComponent<Image> ().enabled = false;
		
		NoBtn.GetComponent<Image> ().enabled = false;
	}





	}
