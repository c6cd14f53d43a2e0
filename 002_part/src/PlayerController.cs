/*
 * Runs the player character of an endless runner in Unity: each frame Update performs any
 * requested reset or run start, rescales speeds from GameScript.speedFactor, reads keyboard and
 * touch input while alive, steps an active lane change, applies a pending revive, then runs
 * power-up upkeep, the per-state animation and motion machine, and pickup effects. Most state
 * lives in public static flags that other scripts raise as requests (crashes, power-ups, revive,
 * reset) and that this controller consumes and clears. Power-ups end after a Z distance measured
 * from where they began, and the diamond ends after a time. Every crash goes through PlayerDies,
 * and the "UrnCnt" preference decides whether the save-me screen opens at once or after the crash
 * animation.
 */
using System;
using UnityEngine;
 
public class PlayerController : MonoBehaviour {
	/// <summary>
	/// States for the switch in UpdatePlayer; the value decides which clip is watched, whether Y is
	/// pinned to 0, and which input UserInput accepts.
	/// </summary>
	public enum CharacterState
	{
		Run,
		Jump,				
		JumpRotate,
		Fall,
		Land,		
		SlideLoop,
		Roll,
		Stumble,
		FallBack,
		FallFront,
		FallStumble,
		FallInPit,
		VehicleHit,
		EnemyHit,
		Glider,
		Punch,
		Bike,
		EndCutscene,
		StartCutscene,
		StartLookBack
	};
	/// <summary>
	/// Three lanes whose X positions are laneRightX (+15), laneCenterX (0) and laneLeftX (-15); a
	/// lane change always passes through Center.
	/// </summary>
	public enum Lane
	{
		Right,
		Center,
		Left
	};
				
	/// <summary>
	/// Static so other scripts can read the current state; it is written by the Player* methods
	/// below.
	/// </summary>
	public static CharacterState state;	
	public static Lane lane = Lane.Center;
	
	private Animation player;
	public static float fallSpeed = 3.0f;
	
	/// <summary>
	/// These X values are lane-change targets and also the left and right bounds the glider is
	/// clamped to.
	/// </summary>
	public static float laneLeftX = -15.0f;
	public static float laneCenterX = -0f;
	public static float laneRightX = 15.0f;
	public static float gliderDrift = 20.0f;
	
	public static float GliderHeight = 80f;
	/// <summary>
	/// A static initializer runs once, so this uses GameScript.maxGameSpeed as it was when the
	/// class was first initialized, not its later values.
	/// </summary>
	public static float boostSpeed = GameScript.maxGameSpeed * 5;
	public static float bikeStartDuration = 10.0f;	
	public static float enemyChasingTime = 5;	
	
	/// <summary>
	/// Overwritten every frame by SpeedModifier to 2 × speedFactor; MovingLeft and MovingRight move
	/// the player by this many units per frame.
	/// </summary>
	public static float laneChangingSpeed = 0.1f;	
	
	public static float moveGliderUpSpeed = 1;
	
	private Quaternion currentRotation;
		
	private float speed;	
		
	//player jump select
    private bool playerJumpFlag;

	// jump
	private float JumpSpeedMagnitude = 0.4f;
	private float JumpSpeedAdjust = 10f;
	private float jumpHeight = 13f;
	private float landHeight = 10f;

	// slide
	private float slideDuration = 0.4f;

	//utils
	private float tempLaneX;
   	
   	//to stop enemy 
	public static bool playerDied = false;
   	/// <summary>
   	/// When set, ResetGameVariables also raises startGame, so the run starts without going through
   	/// the start screen.
   	/// </summary>
   	public static bool wasRestarted = false;
	
	//punch info
	public static bool punchButtonVisible = false;
	
	//chasing enemy
	public GameObject chasingEnemy;
	/// <summary>
	/// Distance behind the player at which GenerateChasingEnemy spawns an enemy after a stumble or
	/// the end cutscene.
	/// </summary>
	private float enemyDiffZ = 30;
	private float enemyStartDiffZ = 10;
	
	//renderer
	public GameObject sharukhRenderer;
		
	//vehicle	
	public GameObject prefabGlider;
	private GameObject playerGlider;
	private float gliderSpeed = 35;
	
	public GameObject prefabBike;
	private GameObject playerBike;	
		
	public GameObject shadow;
	
	public static bool magnetActivated = false;
	public static int magnetDistance = 800;
	public static float positionWhenMagnetActivated = 0;	
	/// <summary>
	/// During a jump the shadow shrinks by shadowScalefactor each frame down to shadowScaleMin,
	/// then grows back toward shadowScaleMax once the clip passes 0.6 s.
	/// </summary>
	private Vector3 shadowScaleMax = new Vector3(1, 1, 1);
	private Vector3 shadowScaleMin = new Vector3(0.5f, 0.5f, 0.5f);
	private Vector3 shadowScalefactor = new Vector3(0.05f, 0.05f, 0.05f);
	private float shadowAlphaFactor = 0.1f;
    private Color shadowColor;
    private Color playerColor;

	public GameObject coinEffect;
	private Vector3 coinScaleMax = new Vector3(0.7f, 0.7f, 0.7f);
	private Vector3 coinScaleMin = new Vector3(0.3f, 0.3f, 0.3f);
	private Vector3 coinScalefactor = new Vector3(0.05f, 0.05f, 0.05f);
	public GameObject magnetEffect;
	public GameObject diamondEffect;
	public GameObject maskEffect;
	
	//urn effect
	public static int UrnCount;
	
	//effects
	public static bool collectCoin = false;
	public static bool collectMagnet = false;
	public static bool collectDiamond = false;
    public static float effectTime = 0;
    private float effectTimeDuration = 0.03f;	
	
	/// <summary>
	/// The diamond is the only power that ends by time: UpdateUpgrades ends it once diamondDuration
	/// seconds have passed since timeSinceDiamondActivated.
	/// </summary>
	public static bool diamondActivated = false;
	public static int diamondDuration = 5;
	public static float timeSinceDiamondActivated = 0;
	public static int diamondMultiplier = 1;
	
	public GameObject rollerSkates;
	public static bool skatesActivated = false;
	public static bool skates;
	public static int skatesDistance = 800;
	public static float positionWhenSkatesActivated = 0;
	
	/// <summary>
	/// Collects forward movement between scoring steps; every 10 units adds one to the distance and
	/// a score step.
	/// </summary>
	private float distanceStep = 0;
	
	/// <summary>
	/// glider is the request flag and gliderActivated the running power; the same request/active
	/// pattern holds for skates, boost (mask) and bike.
	/// </summary>
	public static bool gliderActivated = false;
	public static int gliderDistance = 800;
	public static float positionWhenGliderActivated = 0;
	public static bool glider;
	public static bool gliderRotate = false;
	
	private Vector3 dir;
	private int gliderTurnCounter = 0;
	/// <summary>
	/// Keeps the glider tutorial to the first glider for this component's lifetime.
	/// </summary>
	private bool tutorialPlayed = false;

	/// <summary>
	/// Request flag; Update calls PlayerRevive while it is set, and PlayerRevive clears it.
	/// </summary>
	public static bool revive;
	public static bool reviving = false;
	
	public static bool boost = false;
	public static bool boostActivated = false;
	public static float boostDistance = 800;
	public static float positionWhenBoostActivated = 0;
	public static float timeSinceBoostActivated = 0;
	
	public static bool bikeActivated = false; 
	public static bool bike = false;
	public static float bikeDistance = 800;
	public static float positionWhenBikeActivated = 0;
	public static float timeSinceBikeActivated = 0;
	
	public static bool resetInput = false;
	
	public static bool hidePowerButtons = false;	

	/// <summary>
	/// Set by other scripts before fallInPit; the FallInPit state pulls the player toward this
	/// point.
	/// </summary>
	public static Vector3 pitPosition;
	public static bool fallInPit = false;
	
	/// <summary>
	/// Touch versions of the buttons, read the same way as keyboard input and cleared only once the
	/// action is accepted.
	/// </summary>
	public static bool touchJump = false;
	public static bool touchSlide = false;
	public static bool touchLeft = false;
	public static bool touchRight = false;
	public static bool touchAttack = false;
	
	public static bool lanePattern = false;
	
	/// <summary>
	/// Crash requests from other scripts; UpdateUpgrades turns each into its crash state and clears
	/// it, and UserInput ignores input while any is set.
	/// </summary>
	public static bool fallBack = false;
	public static bool fallFront = false;
	public static bool fallStumble = false;
	public static bool vehicleHit = false;
	public static bool enemyHit = false;
	public static bool stumble = false;
	public static bool enemyChasing = false;	
	/// <summary>
	/// Holds the Time.time at which the current chase began; UpdatePlayer sends the enemy away once
	/// enemyChasingTime seconds have passed since then.
	/// </summary>
	public static float timeSinceStumble = 0;

	/// <summary>
	/// changeLaneToLeft/Right give the direction of the move in progress and changingLane blocks a
	/// new one until MovingLeft or MovingRight reaches the target.
	/// </summary>
	public static bool changeLaneToLeft = false;
	public static bool changeLaneToRight = false;
	public static bool changingLane = false;
	public static bool startGame = false;
	
	public static bool endCutscene = false;		
	public static bool endCutsceneRandom = false;
	
    private int[] upgradesTime = new int[]{8, 11, 14, 17, 20, 23};
	/// <summary>
	/// Power-up distance per upgrade level 0 to 5, read by GetUpgrades; level 0 gives 2000 units,
	/// and a stored level outside 0..5 throws IndexOutOfRangeException.
	/// </summary>
	private int[] upgradesDistance = new int[]{2000, 2800, 4000, 5200, 6400, 8000}; 
			
	/// <summary>
	/// Raised from outside to leave the start cutscene; playerRun becomes true once the run
	/// animation starts and gates forward motion and input.
	/// </summary>
	public static bool playerLookBack = false;              
	public static bool playerRun = false;
	private static int cutsceneCount = 0;
	
	/// <summary>
	/// Counts idle clips that have finished on the start screen: the fifth plays one variant, the
	/// tenth another and resets the count.
	/// </summary>
	private static int AnimationPlayCount = 0;
	
	/// <summary>
	/// Captured at each crash; PlayerRevive uses only its Z, putting the player back in the center
	/// lane at that depth.
	/// </summary>
	private Vector3 revivePosition;	
		
	/// <summary>
	/// Cached each frame in UpdatePlayer; power-up distances are compared against playerZ.
	/// </summary>
	public static float playerX;
	public static float playerY;
	public static float playerZ; 
	
    public AudioClip punchSound;
    private AudioSource audioSource;

	public static PlayerController playerController;
	
	public static bool callResetGameVariables = false;	
	
    /// <summary>
    /// Time.time of the last crash or end cutscene, used to time when the score screen opens.
    /// </summary>
    private float delay = 0;
	
	// Use this for initialization
	void Start () {	
		// Registers this component as the static instance and, on first launch, seeds the stored
		// preferences before the first reset reads them.
		playerController = this;		
		audioSource = gameObject.GetComponent<AudioSource>();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 here means the defaults have never
		// been written.
		if(PlayerPrefs.GetInt("SetPlayerPrefs") == 0)
		{
			SetPlayerPrefs();
		}
		
		ResetGameVariables();
		
	}
	
	/// <summary>
	/// Writes default values once and sets the "SetPlayerPrefs" marker so later launches skip this;
	/// every upgrade level starts at 0, which GetUpgrades maps to the first upgradesDistance entry.
	/// </summary>
	private void SetPlayerPrefs()
	{
		PlayerPrefs.SetInt("SetPlayerPrefs", 1);
		PlayerPrefs.SetInt("Coins", 0);		
        PlayerPrefs.SetInt("HighScore", 0);
		PlayerPrefs.SetInt("SoundState", 1);
		PlayerPrefs.SetString("Email", "You can type here");
		
		PlayerPrefs.SetInt("Me", 0);

		PlayerPrefs.SetInt("GliderLevel", 0);
		PlayerPrefs.SetInt("PowerMaskLevel", 0);
		PlayerPrefs.SetInt("RollerSkatesLevel", 0);
		PlayerPrefs.SetInt("MagnetLevel", 0);
		PlayerPrefs.SetInt("SuperBikeLevel", 0);
		
		PlayerPrefs.SetInt("PowerMaskCnt", 0);
		PlayerPrefs.SetInt("SuperBikeCnt", 0);
		PlayerPrefs.SetInt("UrnCnt", 0);
		
		PlayerPrefs.SetInt("Tutorial", 1);
		
		PlayerPrefs.SetInt("MeenaUnlocked", 0);
	}
	
	/// <summary>
	/// Puts everything back to the start-screen state: removes any leftover chasing enemy and bike,
	/// returns the player to the origin, clears every crash, input and power flag, restores speed
	/// and time scale, and reloads high score, coins and upgrade distances from PlayerPrefs.
	/// </summary>
	public void ResetGameVariables()
	{
		SaveMeScreenManager.saveMeScreenManager.resetSaveMeCost();
		callResetGameVariables = false;
		
		if(ChasingEnemyAI.chasingEnemyAI != null)
		{					
			DestroyImmediate(ChasingEnemyAI.chasingEnemyAI.gameObject);
			ChasingEnemyAI.chasingEnemyAI = null;
		}
		
		if(BikeController.bikeControllerObject != null)
		{					
			DestroyImmediate(BikeController.bikeControllerObject.gameObject);
			BikeController.bikeControllerObject = null;
		}
				
		// The origin is where the StartCutscene state keeps the player while idle.
		transform.position = Vector3.zero;
		player = GetComponent<Animation>();
		
		CameraScript.restartCamera = true;

		startGame = false;
		reviving = false;
		
		player.Play("alert_startscreen");
		playerRun = false;
		playerLookBack = false;
        lane = Lane.Center;
		currentRotation = transform.rotation;
    	state = CharacterState.StartCutscene;
		
		stumble = false;
		
		fallBack = false;
		fallFront = false;
		fallStumble = false;
		vehicleHit = false;
		enemyHit = false;
		
		timeSinceStumble = 0;
		// The enemy counts as chasing from the start, so UpdatePlayer sends it away
		// enemyChasingTime seconds after the run begins.
		enemyChasing = true;
		
		changeLaneToLeft = false;
		changeLaneToRight = false;
		changingLane = false;
		touchJump = false;
		touchSlide = false;
		touchLeft = false;
		touchRight = false;
		touchAttack = false;		
		
		positionWhenGliderActivated = 0;
		positionWhenBoostActivated = 0;
		positionWhenBikeActivated = 0;
		positionWhenMagnetActivated = 0;
		positionWhenSkatesActivated = 0;			
		timeSinceDiamondActivated = 0;
		
		diamondMultiplier = 1;
		
		diamondActivated = false;
		magnetActivated = false;
		skatesActivated = false;
		gliderActivated = false;
		boostActivated = false;
		boost = false;
		glider = false;
		bike = false;
		skates = false;
		bikeActivated = false;
		
		fallInPit = false;
				
		playerDied = false;
		hidePowerButtons = false;
    	
		endCutscene = false;
		ChasingEnemyAI.enemyCapture = false;
		endCutsceneRandom = false;
		ChasingEnemyAI.changeLane = false;
		
		AnimationPlayCount = 0;
		
		GameScript.gameSpeed = 1.0f;
		// Restores normal time in case the glider help screen left Time.timeScale at 0.
		Time.timeScale = 1.0f;
		
		rollerSkates.transform.renderer.enabled = false;	
		skatesActivated = false;		
		
		maskEffect.transform.renderer.enabled = false;
		
		DestroyImmediate(playerGlider);
		
		GameScript.highestRunningScore = PlayerPrefs.GetInt("HighScore");
		GameScript.emailString = PlayerPrefs.GetString("Email");
		
		if(boostActivated)
		{
			DestroyMask();
		}
		
		shadow.transform.renderer.enabled = true;
		shadow.transform.localScale = shadowScaleMax;
		rollerSkates.transform.renderer.enabled = false;
		maskEffect.transform.renderer.enabled = false;
		
		GetUpgrades();
		
		GameScript.totalCoins = PlayerPrefs.GetInt("Coins");
		
		// Because Update calls this before it checks startGame, a restart begins the run in the
		// same frame.
		if(wasRestarted)
		{
			startGame = true;
		}
		
		player.Play("alert_startscreen");
    	state = CharacterState.StartCutscene;
	}
		
	/// <summary>
	/// Runs once per start because it clears startGame first; it spawns the chasing enemy in the
	/// right lane 430 units behind the origin in its Appear state and starts the music if it is
	/// silent.
	/// </summary>
	private void StartGame()
	{
		startGame = false;
		
		AudioListener.volume = 1;

		GetUpgrades();
		
		Instantiate(chasingEnemy, new Vector3(laneRightX, 0, -430), Quaternion.identity);
		ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Appear;
		
	    if(!CameraScript.audioSource.isPlaying)	
	      CameraScript.audioSource.Play();		
	}
	
	/// <summary>
	/// Runs every frame, so these values always follow GameScript.speedFactor; with a factor of 1,
	/// gameSpeed becomes 3, fallSpeed 4 and laneChangingSpeed 2. A gameSpeed of 0 (paused) is left
	/// at 0.
	/// </summary>
	public void SpeedModifier()
	{
		if (GameScript.gameSpeed != 0)
			GameScript.gameSpeed = 3 * GameScript.speedFactor;
		fallSpeed = 4 * GameScript.speedFactor;
		laneChangingSpeed = 2 * GameScript.speedFactor;		
		moveGliderUpSpeed = 2 * GameScript.speedFactor;		
		GameScript.maxGameSpeed = 6 * GameScript.speedFactor;
		GameScript.maxGameSpeed = 3 * GameScript.speedFactor;
		
		CameraScript.laneChangingSpeed = 1.5f * GameScript.speedFactor;
		CameraScript.gliderMoveUpSpeed = 3.5f * GameScript.speedFactor;
		CameraScript.rotateSpeed = 2;
	}	
			
	/// <summary>
	/// Mirrors the pickup flags onto effect visibility each frame; with effectTimeDuration at 0.03
	/// s an effect lasts about a frame or two after the pickup.
	/// </summary>
	private void UpdateEffects()
	{		
		if(collectCoin)
			coinEffect.transform.renderer.enabled = true;
		else
            coinEffect.transform.renderer.enabled = false;
        
        if(collectMagnet)
			magnetEffect.transform.renderer.enabled = true;
		else
            magnetEffect.transform.renderer.enabled = false;
		if(collectDiamond)
			diamondEffect.transform.renderer.enabled = true;
		else
            diamondEffect.transform.renderer.enabled = false;
        
        //timer to reset flags 
        if(Time.time - effectTime > effectTimeDuration)
        {
			collectCoin = false;
			collectDiamond = false;
			collectMagnet = false;
		}
		
		if(boostActivated)
		{
			// Spins the mask effect around the world up axis by a fixed step each frame while the
			// mask is active.
			maskEffect.transform.RotateAround(Vector3.up, 0.5f);
		}
	}
	
    /// <summary>
    /// Order matters here: reset runs before start so a restart begins at once, input runs before
    /// lane stepping so a new lane change moves this frame, and UpdateUpgrades turns crash flags
    /// into states before UpdatePlayer acts on the state.
    /// </summary>
    private void Update() {
		if(callResetGameVariables)
		{
			ResetGameVariables();
		}

		if(startGame)
		{
			StartGame();
		}

        SpeedModifier();
		
		if(!playerDied)
		{
    		UserInput();
			
			if (changeLaneToLeft == true)
			{			
				MovingLeft();
			}
			else if (changeLaneToRight == true)
			{
				MovingRight();
			}			
		}

		if(revive)
		{
			PlayerRevive();
		}
		
	    UpdateUpgrades();
    	UpdatePlayer();
		UpdateEffects();
	}
	
	/// <summary>
	/// Clears every pending touch action and the request that asked for it.
	/// </summary>
	private void ResetInput()
	{
		touchJump = false;
		touchSlide = false;
		touchLeft = false;
		touchRight = false;
		touchAttack = false;
		
		resetInput = false;
	}
	
	/// <summary>
	/// Turns buttons and touch flags into actions, but only while the player is alive, running,
	/// unpaused, with the camera set and not rotating, and not crashing.
	/// </summary>
	private void UserInput() {
    	if(resetInput)
    	{
    		ResetInput();
    	}

		if (playerDied || !CameraScript.cameraSet || CameraScript.rotateCamera || !playerRun || GuiButtonManager.pauseEnabled) 
			return;
        //actually the player will play the fall animation first, as soon as it ends this flag will be setted
        //the player won't get any input for the animation and after it - player controller will restart the game		
		if(fallBack || fallFront || fallInPit || vehicleHit || fallStumble || enemyHit)
		{
			return;
		}
		if(state == CharacterState.VehicleHit || state == CharacterState.FallBack || state == CharacterState.FallFront || state == CharacterState.FallInPit || state == CharacterState.FallStumble || state == CharacterState.EnemyHit)
		{
			return;
		}
		
		// Punching is refused while airborne, sliding, gliding or biking; the touch flag is then
		// left set.
		if(touchAttack && (state != CharacterState.Jump)  && (state != CharacterState.JumpRotate) && (state != CharacterState.SlideLoop) && (state != CharacterState.Fall) && !gliderActivated && !bikeActivated)
		{
			PlayerPunch();
            touchAttack = false;
		}		
		
		// A refused lane change, at the edge lane or during another change, leaves touchRight set
		// so it is retried on later frames.
		if (Input.GetButtonDown("Right") || touchRight) {
			if (lane != Lane.Right && !changingLane) {
                MoveRight();
            	touchRight = false;
			}
        }
		if (Input.GetButtonDown("Left") || touchLeft) {
			if (lane != Lane.Left && !changingLane) {
                MoveLeft();
            	touchLeft = false;
			}
        } 
		
		// Jumps are refused while airborne, gliding or biking; a roll can still cut into a jump
		// because the roll check below does not exclude jump states.
		if(state != CharacterState.Jump && state != CharacterState.JumpRotate && state != CharacterState.Fall && !gliderActivated && !bikeActivated)
		{
			if (Input.GetButtonDown("Jump") || touchJump) {
				if (playerJumpFlag)
		        {
		            PlayerJump();
				}
		        else
		        {
		            PlayerJumpRotate();
		        }
            	CameraScript.resetCameraY = false;
				touchJump = false;
			} 
    	} 
		
		if(state != CharacterState.SlideLoop && state != CharacterState.Roll && !gliderActivated && !bikeActivated)
		{
			if (Input.GetButtonDown("Down") || touchSlide) {
				PlayerRoll();
            	CameraScript.resetCameraY = true;
				touchSlide = false;
			}
        }
    }
	
	/// <summary>
	/// Ends expired powers, starts requested ones, then handles at most one crash request per frame
	/// in a fixed order: pit, vehicle, enemy, back fall, front fall, stumble fall. A handled crash
	/// returns early and skips skate, glider and mask upkeep for that frame.
	/// </summary>
	private void UpdateUpgrades()
	{
		// Distance expiry: a magnet started at Z 1000 with level 0 (2000 units) ends once playerZ
		// passes 3000.
		if(magnetActivated && (positionWhenMagnetActivated + magnetDistance < playerZ))
		{
     		DestroyMagnet();
		}
		
		if(diamondActivated && (Time.time - timeSinceDiamondActivated > diamondDuration))
		{
			DestroyDiamond();
		}
		
		if(skates)
		{
			PlayerSkatesOn();
		}
		
		if(bike)
		{
			PlayerBikeOn();
		}
		
		// A stumble request waits until the player is back in Run.
		if(stumble && state == CharacterState.Run)
		{
			PlayerStumble();			
		}
		
		if(fallInPit)
		{
			PlayerFallInPit();			
			return;
		}
		
		if(vehicleHit)
		{
			PlayerVehicleHit();			
			return;
		}
		
		if(enemyHit)
		{
			PlayerEnemyHit();			
			return;
		}   
				 
		if(fallBack)
		{
			PlayerFallBack();			
			return;
		}
		
		if(fallFront)
		{
			PlayerFallFront();			
			return;
		}	
        		
		// A stumble-fall request stays pending until the player is running and not changing lanes.
		if(fallStumble && state == CharacterState.Run && !changingLane)
		{
			PlayerFallStumble();			
			return;
		}	

		if(skatesActivated)
		{
			playerJumpFlag = false;
			// Swaps a plain run clip for the skate clip, since PlayerRun picks "skate" while
			// skates are active.
			if(player.IsPlaying("run"))
			{
				PlayerRun();		
			}
			if((positionWhenSkatesActivated + skatesDistance) < playerZ)
			{
				DestroySkates();
			}
		}
			
		if(glider)
		{
			if(skatesActivated)
			{
				DestroySkates();
			}
			
			GuiButtonManager.guiButtonManager.hideBykeMaskButton();
		
			// && binds tighter than ||, so a tutorial collision pause alone also enters this
			// block; it freezes time and speed and swaps the HUD for the glider help screen.
			if(GuiButtonManager.pauseEnabled == false && CameraScript.cameraSet && !CameraScript.rotateCamera || GuiButtonManager.pausedDueToCollisionWithTutorial)
			{
				GuiButtonManager.pauseEnabled = true;

				Time.timeScale = 0;
				GameScript.gameSpeed =0;
				
				UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.hudPrefab);
				UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.gliderHelpPrefab);
			}
			// The glider flag is not cleared here, so this block repeats each frame until
			// PlayerGliderOn clears it.
			return;
		}	
			
		if(boost)
		{
			PlayerMaskOn();
		}
				
		if(boostActivated)
		{
			if((positionWhenBoostActivated + boostDistance < playerZ))
			{
				DestroyMask();
			}
		}
	}
	
	/// <summary>
	/// Moves the player forward, scores distance, sends the chasing enemy away after its time,
	/// keeps Y in range, then runs the state-specific animation and motion step.
	/// </summary>
	private void UpdatePlayer()
	{
		if(GuiButtonManager.pauseEnabled)
		{
			GameScript.gameSpeed = 0;
		}	
		
		if(playerRun)
		{
			// Moves a fixed gameSpeed per frame, not scaled by deltaTime, so distance and score
			// depend on frame count.
			transform.Translate (transform.forward * GameScript.gameSpeed, Space.World);
						
			distanceStep = distanceStep + GameScript.gameSpeed;			
        	
			// With gameSpeed 3, four frames give 12: distance +1, score +10 (20 on skates, 30 on
			// the bike, skates winning if both), and 2 carries over.
			if(distanceStep > 10)
			{
				GameScript.currentDistanceTravelled++;
				GameScript.currentRunningScore = GameScript.currentRunningScore + (10 * ((skatesActivated) ? 2 : (bikeActivated) ? 3 : 1));
				distanceStep = distanceStep - 10;					
			}
        }
				
        playerX = gameObject.transform.position.x;
		playerY = gameObject.transform.position.y;
		playerZ = gameObject.transform.position.z;
	    
	    currentRotation = transform.rotation;
	
		// Once enemyChasingTime seconds have passed since the chase began, the enemy is told to
		// disappear, and the run plays a look-back clip unless the player is jumping.
		if(enemyChasing && (Time.time - timeSinceStumble > enemyChasingTime) && playerRun && !(ChasingEnemyAI.state == ChasingEnemyAI.ChasingEnemyState.Disappear))
		{					
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
						
			if(state != CharacterState.Jump && state != CharacterState.JumpRotate)
				player.Play("run_lookingback");
		}
		
        // Grounded states are pinned to Y 0; airborne, glider and some crash or cutscene states
        // are only clamped to between 0 and GliderHeight.
        if(state != CharacterState.Jump && state != CharacterState.JumpRotate && state != CharacterState.Land && state != CharacterState.Fall && state != CharacterState.Glider && state != CharacterState.FallFront && state != CharacterState.EndCutscene)
        {
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        }
		else
		{
			float minY = Mathf.Clamp(transform.position.y, 0, GliderHeight);						
			transform.position = new Vector3(transform.position.x, minY, transform.position.z);			
		}
	
	    switch(state)
	    {
			case CharacterState.StartCutscene:
				// If a run clip is still playing on the start screen, it is swapped back to the
				// idle clip and the mask effect is hidden.
				if(player.animation.IsPlaying("run"))
				{
					maskEffect.transform.renderer.enabled = false;
					player.Play("alert_startscreen");
				}
				if(playerLookBack)
				{
				player.Play("alert_startscreen_to_run");
				
				state = CharacterState.StartLookBack;
				}
				else
				{
					if(!player.animation.isPlaying)
					{
						AnimationPlayCount++;
						if(AnimationPlayCount == 5)
						{
							player.Play("alert_startscreen_idle_op_1");
						}
						else if(AnimationPlayCount == 10)
						{
							player.Play("alert_startscreen_idle_op_2");
							
							AnimationPlayCount = 0;
						}
						else
							player.Play("alert_startscreen");
					}
				}
				
				transform.position = Vector3.zero;
			break;
		
			case CharacterState.StartLookBack:
	            // When the transition clip ends the run begins, and the chase timer starts from
	            // this moment.
	            if(!player.animation.isPlaying)
	            {
	                player.Play("run");
					state = CharacterState.Run;
					
					playerRun = true;
					
					timeSinceStumble = Time.time;
	            }
			break;
			
			case CharacterState.Run:
				if(!player.animation.isPlaying)
				{
					player.Play("run");
				}
				
				shadow.transform.renderer.enabled = true;
				
				// The mask doubles the run clip speed.
				if(boostActivated)
					player["run"].speed = 2;
				else 
					player["run"].speed = 1;
					
				player["skate"].speed = 1.5f;
			break;
        
			case CharacterState.Jump:
				player["jump"].speed = 1.5f;
				
				// The first 0.6 s of the clip is the rising part, where the shadow shrinks; after
				// that the camera may settle and the shadow grows back.
				if(player["jump"].time > 0.6f)
				{
					CameraScript.resetCameraY = true;
					if(shadow.transform.localScale.x < shadowScaleMax.x)
					{
						shadow.transform.localScale = shadow.transform.localScale + shadowScalefactor;
					}
				}
				else
				{
					if(shadow.transform.localScale.x > shadowScaleMin.x)
					{
						shadow.transform.localScale = shadow.transform.localScale - shadowScalefactor;
					}
				}
					                
				if(!player.animation.IsPlaying("jump"))
				{
					PlayerRun();
				}
			break;
            
            case CharacterState.JumpRotate:
				player["jump_rotate"].speed = 1.5f;
				
				if(player["jump_rotate"].time > 0.6f)
				{
					CameraScript.resetCameraY = true;
					if(shadow.transform.localScale.x < shadowScaleMax.x)
					{
						shadow.transform.localScale = shadow.transform.localScale + shadowScalefactor;
					}
				}
				else
				{
					if(shadow.transform.localScale.x > shadowScaleMin.x)
					{
						shadow.transform.localScale = shadow.transform.localScale - shadowScalefactor;
					}
				}
				                
				if(!player.animation.IsPlaying("jump_rotate"))
				{
					PlayerRun();
				}
			break;
			
			case CharacterState.Punch:			
				if(!player.animation.IsPlaying("punch"))
				{
					PlayerRun();
				}
			break;
    	
        	case CharacterState.Fall:
        		// Pulls X 25% of the way to 0 each frame while dropping fallSpeed, so a glider
        		// exit lands in the center lane where DestroyGlider set the lane.
        		transform.position = Vector3.Lerp(transform.position, new Vector3(0, playerY, playerZ), 0.25f);
				transform.Translate(-(Vector3.up) * fallSpeed, Space.World);				
								
				if(transform.position.y <= 0)
				{
					PlayerLand();
					shadow.transform.renderer.enabled = true;
				}				
			break;
			
        	case CharacterState.Land:
        		transform.position = Vector3.Lerp(transform.position, new Vector3(playerX, 0, playerZ), 0.03f);
                
				// Only after the landing clip ends are the punch button and power buttons shown
				// again.
				if(!player.animation.IsPlaying("glider_jump_to_run"))
				{
					PlayerRun();					
										
					punchButtonVisible = true;
					GuiButtonManager.guiButtonManager.punchButtonInScreen();
					
					hidePowerButtons = false;
				}
			break;
		
			case CharacterState.Stumble:				
				player["stumble"].speed = 2;
				
				if(!player.animation.IsPlaying("stumble"))
				{
					PlayerRun();
				}					
			break; 
			
			case CharacterState.SlideLoop:
	            // The slide ends by clip time, not when the clip ends.
	            if(player["slide"].time >= slideDuration)
	            {
					PlayerRun();
				}
			break;
			
			case CharacterState.Roll:
				player["roll"].speed = 1.5f;
				
				if(!player.animation.IsPlaying("roll"))
				{
					CameraScript.moveCameraDown = false;
	                PlayerRun();
	            }
			break;
			
			case CharacterState.FallBack:				
				if(!player.animation.IsPlaying("fall_static"))
				{
					PlayerEndCutscene();
				}
			break;			
			
			case CharacterState.FallFront:				
				if(!player.animation.IsPlaying("frontfall_wall"))
				{
					PlayerEndCutscene();
				}
			break;						
			
			case CharacterState.FallStumble:
				player["stumble_fall"].speed = 2;							
				
				if(!player.animation.IsPlaying("stumble_fall"))
				{
					PlayerEndCutscene();
				}
			break;						
			
			case CharacterState.FallInPit:
				// Moves the player 10% of the remaining way toward the pit each frame; once the
				// clip ends, the score screen is called here only when no urns are stored, because
				// with urns the crash method opened it already.
				transform.position = Vector3.Lerp(transform.position, pitPosition, 0.1f);
								
				if(!player.animation.IsPlaying("fall_pit"))
				{
					hideIngameHudScreen();
					
					if(PlayerPrefs.GetInt("UrnCnt") == 0)
					{
						callScoreScreen();
					}
				}
			break;			
			
			case CharacterState.VehicleHit:
				transform.position = Vector3.Lerp(transform.position, new Vector3(CameraScript.cameraScriptObject.transform.position.x, transform.position.y, transform.position.z), 0.3f);    								
				
                // Ends either when the clip passes 1.8 s or when real time since the crash reaches
                // the clip length, meanwhile sliding X 30% per frame toward the camera's X.
                if((player["vehicle_hit"].time >= 1.8f) || ((Time.time - delay) >= player["vehicle_hit"].length))
				{
					hideIngameHudScreen();
					
					if(PlayerPrefs.GetInt("UrnCnt") == 0)
					{
						callScoreScreen();
					}
				}
			break;			
			
			case CharacterState.EnemyHit:				
				if(!player.animation.IsPlaying("fall_static"))
				{
					hideIngameHudScreen();
					
					// Waits until 2 s past the clip's length after the crash before opening the
					// score screen.
					if((Time.time - player["fall_static"].length - delay > 2) && (PlayerPrefs.GetInt("UrnCnt") == 0))
					{
						callScoreScreen();
					}
				}
			break;			
			
			case CharacterState.Glider:
				// While the glider help screen pauses the game, the glider does not move or
				// expire.
				if(GuiButtonManager.pauseEnabled)
					return;
					
				transform.position = Vector3.Lerp(transform.position, new Vector3(playerX, GliderHeight, playerZ), 0.03f);
				
                dir = Vector3.zero;								 
				int moveDirection = 0;

	      		// Tilt under 0.2 is ignored; otherwise the step is tilt × 2 × 35 / 30, so a tilt
	      		// of 0.5 moves about 1.17 units per frame.
	      		if(Mathf.Abs(Input.acceleration.x) > 0.2)
	      		{
	      		    dir.x = Input.acceleration.x;
	      		    moveDirection = 2;
	      		}

	      		// clamp acceleration vector to unit sphere
	      		if (dir.sqrMagnitude > 1)
	      		    dir.Normalize();

				// A step that would leave the lane range puts the player on the edge lane's X
				// instead of moving.
				if((transform.position.x + dir.x * gliderSpeed / 30) < laneLeftX) 
				{					
					transform.position = new Vector3(laneLeftX, transform.position.y, transform.position.z);
				}
				else if((transform.position.x + dir.x * gliderSpeed / 30) > laneRightX)
				{
					transform.position = new Vector3(laneRightX, transform.position.y, transform.position.z);
				}
				else
				{				
					transform.Translate(dir * moveDirection * gliderSpeed / 30, Space.Self);
				}

				// Clamp to map bounds...
				
				if(transform.position.x < laneLeftX)					
					transform.position = new Vector3(laneLeftX, transform.position.y, transform.position.z);
				else if(transform.position.x > laneRightX)
					transform.position = new Vector3(laneRightX, transform.position.y, transform.position.z);
					
				if((positionWhenGliderActivated + gliderDistance) < playerZ)
				{
					DestroyGlider();
				}
			break;
			case CharacterState.Bike:
				if(!player.animation.IsPlaying("bike"))
				{
					player.Play("bike");
				}						
				
				if((positionWhenBikeActivated + bikeDistance) < playerZ)
				{
					DestroyBike();
				}
			break;
			case CharacterState.EndCutscene:
				if(!player.animation.IsPlaying("cut_scene_random"))
				{
					// Rearranged, this waits until 9 − clip length seconds after the cutscene
					// began; a 3 s clip waits 6 s.
					if(Time.time + player["cut_scene_random"].length - delay > 9)
					{
						hideIngameHudScreen();				
						
						if(PlayerPrefs.GetInt("UrnCnt") == 0)
						{
							callScoreScreen();
						}
					}
				}
			break;			
		}
    }
	
	/// <summary>
	/// Does nothing while gameSpeed is 0, so a pause never switches state; otherwise it sets Run
	/// and chooses the clip from lane-change direction, stumble and skates, in that order.
	/// </summary>
	private void PlayerRun()
	{
		if(GameScript.gameSpeed == 0)
			return;
		
		state = CharacterState.Run;
	    if(changeLaneToLeft == true)
	    {
			if(stumble == true)
			{
				player.Play("stumble_left");
			}
			else
			{
				player.Play("run_left");
			}
	    }
	    else if(changeLaneToRight == true)
	    {
			if(stumble == true)
			{
				player.Play("stumble_right");
			}
			else
			{
				player.Play("run_right");
			}
	    }
	    else if(skatesActivated)
	    {
			player.Play("skate");
		}
	    else
		{
	        player.Play("run");
		}
	}
	
    private void PlayerJump()
	{
		// Keeps the camera from moving down during the jump; see playerJumpFlag for the
		// alternation.
		CameraScript.moveCameraDown = false;
        state = CharacterState.Jump;
        player.Play("jump");
        playerJumpFlag = false;
	}
    
    private void PlayerJumpRotate()
	{
		CameraScript.moveCameraDown = false;
        state = CharacterState.JumpRotate;
        player.Play("jump_rotate");
        playerJumpFlag = true;
	}
	
	private void PlayerPunch()
	{
		state = CharacterState.Punch;
        player.Play("punch");
	}    
	
	private void PlayerRoll()
	{
		state = CharacterState.Roll;
        player.Play("roll");
	}
	
	private void PlayerSlideLoop()
	{
        player.Play("slide");
		state = CharacterState.SlideLoop;		
	}
	
	/// <summary>
	/// Starts the drop after a glider ends; the Fall state does the descent.
	/// </summary>
	private void PlayerFall()
	{
		player.Play("glider_jump_pose");
		state = CharacterState.Fall;
	}
	
	private void PlayerLand()
	{
		player.Play("glider_jump_to_run");		
		state = CharacterState.Land;
	}
	
	/// <summary>
	/// stumble is still true when PlayerRun runs, so a stumble during a lane change plays the
	/// stumble_left or stumble_right clip. Speed factor drops back to 1, and a new enemy is spawned
	/// only if none is chasing.
	/// </summary>
	private void PlayerStumble()
    {
		PlayerRun();
		audioSource.clip = punchSound;
		audioSource.Play();
		stumble = false;
		GameScript.speedFactor = 1;
		
		if(enemyChasing == false)
		{
			GenerateChasingEnemy(enemyDiffZ);
		}
    }
        
	/// <summary>
	/// Ends the mask and skates, cancels any lane change, hides the punch and power buttons,
	/// attaches a glider instance to the player, records the start Z for expiry and sends the enemy
	/// away.
	/// </summary>
	public void PlayerGliderOn()
    {
		if(boostActivated)
		{
			DestroyMask();
		}
		
		changeLaneToRight = false;
		changeLaneToLeft = false;
		changingLane = false;
		
		punchButtonVisible = false; 
		GuiButtonManager.guiButtonManager.punchButtonOutOfScreen();
		
		gliderTurnCounter = 0;
		
		if(skatesActivated)
		{
			DestroySkates();
		}
								
		hidePowerButtons = true;	
		
		shadow.transform.renderer.enabled = false;
		                
		playerGlider = (GameObject)Instantiate(prefabGlider, transform.position, Quaternion.identity);
		playerGlider.transform.parent = transform;
		player.Play("glider");
        positionWhenGliderActivated = playerZ;        
		gliderActivated = true;
		state = CharacterState.Glider;
		
		glider = false;
		
		if(enemyChasing == true )
		{
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
		}
	
		if(!tutorialPlayed)
		{
	      TutorialScript.tutorialScript.startTutorial();
		}
		
		tutorialPlayed = true;
		
	}
	
	/// <summary>
	/// Records the start Z so UpdateUpgrades can end the skates after skatesDistance.
	/// </summary>
	public void PlayerSkatesOn()
    {
	    rollerSkates.transform.renderer.enabled = true;
        positionWhenSkatesActivated = playerZ;
		skatesActivated = true;
		skates = false;
		
		if(enemyChasing == true )
		{
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
		}
	}
    
	/// <summary>
	/// Records the start Z for expiry and plays the crash effect; the speed change happens in
	/// DestroyMask, not here.
	/// </summary>
	public void PlayerMaskOn()
    {
		hidePowerButtons = true;

	    maskEffect.transform.renderer.enabled = true;
        positionWhenBoostActivated = playerZ;
		boostActivated = true;
		boost = false;       
		
		CrashEffectScript.playCrash();
		
		if(enemyChasing == true )
		{
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
		}
	}
	
	/// <summary>
	/// Removes skates, attaches a bike instance, switches to the Bike state, records the start Z
	/// for expiry and asks GameScript to replace the paths.
	/// </summary>
	public void PlayerBikeOn()
    {
		if(skatesActivated)
		{
			DestroySkates();
		}
		
		hidePowerButtons = true;
		
		playerBike = (GameObject)Instantiate(prefabBike, transform.position, Quaternion.identity);
		playerBike.transform.parent = transform;
		
		player.Play("bike");
        positionWhenBikeActivated = playerZ;
		
		bikeActivated = true;
		
		state = CharacterState.Bike;
		CameraScript.rotateCamera = false; 
			
		bike = false;
		
		CrashEffectScript.playCrash();
			
		GameScript.callReplacePathsForPowers = true;
		
		if(enemyChasing == true)
		{
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
		}
	}
	
	/// <summary>
	/// Pushes the player 10 units backward before recording the revive position, so a revive
	/// resumes slightly behind the obstacle.
	/// </summary>
	private void PlayerFallBack()
	{
		state = CharacterState.FallBack;
    	player.Play("fall_static");
    	transform.Translate(-transform.forward * 10);            		
		fallBack = false;
				
		PlayerDies();
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	private void PlayerFallFront()
	{
		state = CharacterState.FallFront;
        player.Play("frontfall_wall");
		fallFront = false;
		
		PlayerDies();
			
		// With urns stored, the save-me screen opens right away; otherwise the crash state machine
		// opens it after its animation or cutscene.
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	private void PlayerFallStumble()
	{
		state = CharacterState.FallStumble;
    	player.Play("stumble_fall");
		fallStumble = false;
		
		PlayerDies();
			
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	private void PlayerFallInPit()
	{
    	player.Play("fall_pit");
		state = CharacterState.FallInPit;
		fallInPit = false;
		
		PlayerDies();
		
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	private void PlayerVehicleHit()
	{
    	player.Play("vehicle_hit");
		state = CharacterState.VehicleHit;
		vehicleHit = false;
        
        delay = Time.time;
		
		PlayerDies();
		
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	private void PlayerEnemyHit()
	{
		state = CharacterState.EnemyHit;
    	player.Play("fall_static");
    	transform.Translate(-transform.forward * 10);        
		enemyHit = false;
        
        delay = Time.time;
				
		PlayerDies();
			
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		revivePosition = new Vector3(playerX, playerY, playerZ);
	}
	
	/// <summary>
	/// Records the revive position before moving the player to the fixed cutscene spot, so a revive
	/// still resumes at the crash depth; a new enemy is spawned 30 units behind to capture the
	/// player.
	/// </summary>
	private void PlayerEndCutscene()
	{
		CrashEffectScript.playCrash();
        
        delay = Time.time;
		
		GenerateChasingEnemy(enemyDiffZ);
        
        revivePosition = new Vector3(playerX, playerY, playerZ);
        
		transform.position = new Vector3(0, 1, -70);
	    
	    ChasingEnemyAI.enemyCapture = true;
		endCutscene = true;
		state = CharacterState.EndCutscene;
		ChasingEnemyAI.enemyCapture = true;
		player.Play("cut_scene_random");
		
		if(PlayerPrefs.GetInt("UrnCnt") > 0)
		{
			callScoreScreen();
		}
		
		shadow.transform.renderer.enabled = false;
	}
	
	/// <summary>
	/// Shared by every crash: quiets music to 0.2 when sound is on, hides the HUD, clears input,
	/// stops running and ends magnet, diamond and skates. The glider, bike and mask are left as
	/// they are.
	/// </summary>
	private void PlayerDies()
	{
		TutorialScript.tutorialScript.stopTutorial();				
		
		CameraScript.audioSource.volume = (SoundManager.soundManager.state == true)  ? 0.2f : 0;
		
		hideIngameHudScreen();
		
		playerDied = true;
		
		ResetInput();
		
		shadow.transform.renderer.enabled = false;
		
	    hidePowerButtons = true;
	    playerRun = false;

	    playerDied = true;
		
		if(enemyChasing == true )
		{						
			ChasingEnemyAI.state = ChasingEnemyAI.ChasingEnemyState.Disappear;
		}
	    if(magnetActivated == true)
	    {
	        DestroyMagnet();
	    }
        if(diamondActivated == true)
	    {
	        DestroyDiamond();
	    }
		if(skatesActivated)
		{
			DestroySkates();
		}
	}
	
	/// <summary>
	/// From Center the target becomes Left, from any other lane it becomes Center; UserInput never
	/// calls this in the Left lane. On the glider or bike the player also tilts 20 degrees around Z
	/// until the move finishes.
	/// </summary>
	public void MoveLeft()
	{
        if(lane == Lane.Center)
		{			
        	lane = Lane.Left;
			tempLaneX = laneLeftX;
		}
		else 
		{
			lane = Lane.Center;
			tempLaneX = laneCenterX;
		}
		
		changeLaneToLeft = true;
		changeLaneToRight = false;
		changingLane = true;
		
		if(state == CharacterState.Run)
		{
			PlayerRun();		
		}
		else if((state == CharacterState.Glider) || (state == CharacterState.Bike))
		{
			transform.Rotate(0, 0, gliderDrift, Space.World);			
		}
	}
	
	public void MoveRight()
	{
        if(lane == Lane.Center)
		{
        	lane = Lane.Right;
        	tempLaneX = laneRightX;	
		}
		else 
		{ 
			lane = Lane.Center;
			tempLaneX = laneCenterX;	
		}
		
		changeLaneToRight = true;
		changeLaneToLeft = false;
		changingLane = true;		
		
		if(state == CharacterState.Run)
		{
			PlayerRun();		
		}
		else if((state == CharacterState.Glider) || (state == CharacterState.Bike))
		{
			transform.Rotate(0, 0, -gliderDrift, Space.World);			
		}
	}
	
	/// <summary>
	/// Steps by laneChangingSpeed each frame and snaps to the target once reached: from 0 to -15 at
	/// speed 2, the eighth step reaches -16 and snaps to -15. Lerp with t = 1 returns the target.
	/// </summary>
	private void MovingLeft()
	{		
		transform.Translate(-Vector3.right * laneChangingSpeed, Space.Self);
			
		if(transform.position.x <= tempLaneX)
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(tempLaneX, transform.position.y, transform.position.z), 1f);
			changeLaneToLeft = false;		
			changingLane = false;			
			
			if((state == CharacterState.Glider) || (state == CharacterState.Bike))
			{
				transform.rotation = Quaternion.identity;		
			}
		}
	}
	
	private void MovingRight()
	{
		transform.Translate(Vector3.right * laneChangingSpeed, Space.Self);
		
		if(transform.position.x >= tempLaneX)
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(tempLaneX, transform.position.y, transform.position.z), 1f);
			changeLaneToRight = false;
			changingLane = false;			
			
			if((state == CharacterState.Glider) || (state == CharacterState.Bike))
			{
				transform.rotation = Quaternion.identity;		
			}			
		}	
	}
		
	/// <summary>
	/// Clears the magnet so the distance check in UpdateUpgrades stops firing.
	/// </summary>
	public void DestroyMagnet() {
	magnetActivated = false;
     	positionWhenMagnetActivated = 0.0f;      
	}
	
	public void DestroyDiamond() 
	{
		diamondActivated = false;
          timeSinceDiamondActivated = 0;		
		diamondMultiplier = 1;
	}
	
	/// <summary>
	/// Shows the power buttons again and, if the player is still running, returns to the plain run
	/// clip.
	/// </summary>
	public void DestroySkates() 
	{
		hidePowerButtons = false;
        
		rollerSkates.transform.renderer.enabled = false;
		
		skatesActivated = false;
		
		positionWhenSkatesActivated = 0;
		
		if(!playerDied && playerRun)
		{
			player.Play("run");
		}
	}
	public void DestroyMask() 
	{
		boostActivated = false;
        
	    maskEffect.transform.renderer.enabled = false;
		
		// Halves the speed factor, for example 2 becomes 1, and plays the crash effect.
		GameScript.speedFactor = GameScript.speedFactor / 2;

		hidePowerButtons = false;
		
		positionWhenBoostActivated = 0;
		
		CrashEffectScript.playCrash();
	}

	/// <summary>
	/// Removes the glider, restores the power buttons and upright rotation, and sets the lane to
	/// Center; if the player is still running, PlayerFall starts the drop toward the center lane.
	/// </summary>
	public void DestroyGlider()
    {
		GuiButtonManager.guiButtonManager.showBykeMaskButton();
		
		DestroyImmediate(playerGlider);
		
		transform.rotation = Quaternion.identity;
		
        positionWhenGliderActivated = 0.0f;
		gliderActivated = false;
		lane = Lane.Center;
		
		if(!playerDied && playerRun)
		{
			PlayerFall();
		}
		
		GameScript.coinsAdded = false;
	}
	
	/// <summary>
	/// Removes the bike and clears BikeController's static reference so a later reset finds nothing
	/// to destroy; a running player goes back to running.
	/// </summary>
	public void DestroyBike()
    {
		hidePowerButtons = false;
		
		Destroy(playerBike);
		
		transform.rotation = Quaternion.identity;
		
        positionWhenBikeActivated = 0.0f;
		bikeActivated = false;
		
		CameraScript.rotateCamera = false;
		
		if(!playerDied && playerRun)
		{
			PlayerRun();
		}
		
		shadow.transform.renderer.enabled = true;
		
		CrashEffectScript.playCrash();
		
		BikeController.bikeControllerObject = null; 
	}
	
	/// <summary>
	/// Restarts the chase timer and spawns an enemy in the center lane zPositionLag units behind
	/// the player; it is marked as chasing only while the player is alive.
	/// </summary>
	private void GenerateChasingEnemy(float zPositionLag)
	{
        timeSinceStumble = Time.time;
		
		if(!playerDied)
		{							
			enemyChasing = true;            
		}
        
        Instantiate(chasingEnemy, new Vector3(laneCenterX, 0, transform.position.z - zPositionLag), Quaternion.identity);
	}
	
	public static void hideIngameHudScreen()
	{
		// Slides the game buttons and the HUD off screen.
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.guiButtonsPrefab);
		UIManagerScript.twinPositionToOutOFScreen(UIManagerScript.uiManagerScript.hudPrefab);
	}
	
	/// <summary>
	/// reviving is always set, but the save-me screen opens only when currentPage is the in-game
	/// buttons page or the HUD.
	/// </summary>
	public static void callScoreScreen()
	{
		reviving = true;
		// Clears the countdown label before the save-me screen appears.
		CameraScript.readySetGoTextLabel.text = string.Empty;
		Debug.Log("in save me screen1111====");
		if(UIManagerScript.currentPage == UIManagerScript.PAGE_GUI_BUTTONS || UIManagerScript.currentPage == UIManagerScript.PAGE_HUD)
		{
			Debug.Log("in save me screen====");
		UIManagerScript.twinPositionToCenterOFScreen(UIManagerScript.uiManagerScript.saveMeScreenPrefab);
		}
	}
	
	public void PlayerRevive()
	{
		// Stores the time as seconds within the hour, so 12:34:56 gives 34 × 60 + 56 = 2096; the
		// value wraps every hour.
		GuiButtonManager.currentTimeForPause = (System.DateTime.Now.Second + (System.DateTime.Now.Minute * 60));

		CrashEffectScript.playCrash();
		
		changeLaneToRight = false;
		changeLaneToLeft = false;
		changingLane = false;		
		
		// Resumes in the center lane at the crash depth, with X and Y reset to 0.
		transform.position = new Vector3(0, 0, revivePosition.z);
		lane = Lane.Center;
		
		ResetInput();
		
		state = CharacterState.Run;
        
		if(ChasingEnemyAI.chasingEnemyAI != null)
		{
			DestroyImmediate(ChasingEnemyAI.chasingEnemyAI.gameObject);
		}
		
		// Restarts motion from the current level's speed; from the next frame SpeedModifier
		// replaces any nonzero gameSpeed with 3 × speedFactor. The level is reset to 0 only after
		// this read.
		GameScript.gameSpeed = GameScript.applySpeedFactor[GameScript.currentLevel];

		shadow.transform.renderer.enabled = true;
		
		hidePowerButtons = false;
		
		playerRun = true;
		
		playerDied = false;
		
		PlayerRun();		
		CameraScript.directSet = true;
		
		GameScript.callReplacePathsForPowers = true;
		
		revive = false;
		endCutscene = false;
				
		shadow.transform.renderer.enabled = true;
		shadow.transform.localScale = shadowScaleMax;
		GameScript.currentLevel = 0;
	}
	
	/// <summary>
	/// Maps each stored upgrade level to its power-up distance; called on reset and again at run
	/// start so upgrades bought in between take effect.
	/// </summary>
	private void GetUpgrades()
	{
		magnetDistance = upgradesDistance[PlayerPrefs.GetInt("MagnetLevel")];
		skatesDistance = upgradesDistance[PlayerPrefs.GetInt("RollerSkatesLevel")];
		bikeDistance = upgradesDistance[PlayerPrefs.GetInt("SuperBikeLevel")];
		gliderDistance = upgradesDistance[PlayerPrefs.GetInt("GliderLevel")] ;
		boostDistance = upgradesDistance[PlayerPrefs.GetInt("PowerMaskLevel")];
	}
}
