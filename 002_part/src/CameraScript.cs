/*
 * Drives a runner-game camera each frame from static state published by PlayerController and
 * GameScript. While the player runs, the camera translates forward by gameSpeed. At the start it
 * orbits the player, climbs and shows ready text until it settles at height cameraY, then sets
 * cameraSet and calls GameScript.SetNewGameVariables. Once set, it follows lane changes, jumps,
 * glider flight and falls by lerping position and rotation toward targets chosen per state. Other
 * code steers it through static flags: directSet snaps it behind the player, restartCamera
 * restores the pose captured in Start, and moveCameraDown and resetCameraY pick the vertical mode.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	public GameObject readySetGoTextObject;

	public static UILabel readySetGoTextLabel;

	private Quaternion cameraRotation;
	private Quaternion cameraGliderRotation;
	/// <summary>
	/// Captured in Start and restored by ResetCamera; being static, the most recent Start's values
	/// are the ones restored.
	/// </summary>
	private static Quaternion startCameraRotation;

	private static Vector3 startCameraPostion;

	/// <summary>
	/// Lane X targets; laneCenterX is never assigned here, so it stays 0.
	/// </summary>
	private float laneLeftX = -13;
	private float laneCenterX;
	private float laneRightX = 13;
	private float tempLaneX;
	private float cameraY = 23;
	private float cameraZ = -30;
	private float cameraPitZ = -25;
	private float camerafallBackZ = -25;
	private float cameraJumpY = 30;
	private float cameraDownY = 2;
	private float cameraGliderY = 100;
	private float cameraBottomY = 20;

	public static bool resetCameraY;
	public static bool cameraSet;
	public static bool rotateCamera;
	public static bool restartCamera;
	public static bool moveCameraDown;

	/// <summary>
	/// Units per frame, not scaled by Time.deltaTime, so lane and jump speed depend on frame rate.
	/// </summary>
	public static float laneChangingSpeed = 0.1f;

	public static float gliderMoveUpSpeed = 1.75f;
	
	public static float rotateSpeed = 1.0f;

	public GameObject endCutRotation;

	public static AudioListener audioListener;
	public static AudioSource audioSource;

	//Initialization
	public static CameraScript cameraScriptObject;

	void Start () {
		readySetGoTextLabel = readySetGoTextObject.GetComponent<UILabel>();
		readySetGoTextLabel.text = string.Empty;

		cameraScriptObject = this.gameObject.GetComponent<CameraScript>();

		//Camera audio listener
		audioListener = this.gameObject.GetComponent<AudioListener>();
		audioSource = this.gameObject.GetComponent<AudioSource>();

		audioSource.volume = 0.5f;
		audioSource.Stop();

		// The listener's source restarts only on a restart when SoundManager's state is false.
		if(PlayerController.wasRestarted && SoundManager.soundManager.state == false)
		{
			audioSource.Play();
		}

		cameraRotation = Quaternion.Euler(15, 0, 0);
		cameraGliderRotation = Quaternion.Euler(30, 0, 0);
		

		startCameraPostion = this.transform.position;
		startCameraRotation = this.transform.rotation;

		cameraSet = false;
	}

	void ResetCamera()
	{
		this.transform.rotation = startCameraRotation;
		this.transform.position = startCameraPostion;
		restartCamera = false;
		cameraSet = false;
	}

	void Update () {
		if(PlayerController.playerRun)
		{
			// Forward motion runs before every early return below, so it continues even during
			// reset, snap or cutscene frames.
			this.transform.Translate(Vector3.forward * GameScript.gameSpeed, Space.World);
		}

		if(directSet)
		{
			directSet = false;
			DirectSetPos();
			return;
		}
		
		if(restartCamera)
		{
			ResetCamera();
			return;
		}

		if(PlayerController.state == PlayerController.CharacterState.EndCutscene)
		{
			// The end cutscene uses endCutRotation's world position as an offset from the player,
			// and copies its rotation exactly.
			this.transform.position = new Vector3(PlayerController.playerX, PlayerController.playerY, PlayerController.playerZ) + endCutRotation.transform.position;
			this.transform.rotation = endCutRotation.transform.rotation;
			return;
		}

		if(cameraSet == false && PlayerController.playerRun)
		{	
			// The intro ends once the camera is at or above cameraY and its yaw has reached 359 -
			// rotateSpeed (358 with the default 1). The x then lerps toward 0, and Unity's
			// approximate Vector3 equality below decides when it has arrived.
			if(this.transform.position.y >= cameraY && this.transform.eulerAngles.y >= (359.0F - rotateSpeed))
			{
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(0, cameraY, this.transform.position.z), 0.3f);
				readySetGoTextLabel.text = "Po!!!";
				if(this.transform.position == new Vector3(0, cameraY, this.transform.position.z))
				{
					cameraSet = true;
					readySetGoTextLabel.text = string.Empty;
					GameScript.SetNewGameVariables();
				}
			}
			else
			{
				// These checks run in order, so the later one wins: at yaw 310 the label reads
				// Steady, and at 250 it reads Ready.
				if(this.transform.eulerAngles.y > 240.0F)
				{
					readySetGoTextLabel.text = "Ready";
				}
				if(this.transform.eulerAngles.y > 300.0F)
				{
					readySetGoTextLabel.text = "Steady";
				}

				if(this.transform.eulerAngles.y <= (359.0F - rotateSpeed))
				{
					// Orbits rotateSpeed degrees per frame about the vertical axis through the
					// player's position.
					this.transform.RotateAround(new Vector3(PlayerController.playerX, PlayerController.playerY, PlayerController.playerZ), Vector3.up, rotateSpeed);
				}
				
				if(this.transform.position.y < cameraY)
				{
					this.transform.Translate(Vector3.up * 0.2f, Space.Self);
				}
			}
		}
		else if (cameraSet)
		{
			if(PlayerController.state == PlayerController.CharacterState.FallBack || PlayerController.state == PlayerController.CharacterState.FallInPit 
			|| PlayerController.state == PlayerController.CharacterState.EnemyHit)
			{
				// In these fall states, each frame moves 10% of the way toward a point 10 above
				// the player and 25 behind.
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 10, PlayerController.playerZ + cameraPitZ), 0.1f);
			}
			else if (PlayerController.state == PlayerController.CharacterState.FallStumble)
			{
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 10, PlayerController.playerZ), 0.1f);
			}
			else if(PlayerController.state == PlayerController.CharacterState.FallFront)
			{
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 10, PlayerController.playerZ + camerafallBackZ), 0.1f);
			}
			else if ( GameScript.gameSpeed == 0)
			{
				// A zero gameSpeed freezes all follow behaviour until speed resumes.
				return;
			}
			else
			{
				if(!(PlayerController.gliderActivated))
				{
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, cameraRotation, 0.1f);
				}
				
				// tempLaneX must be chosen before MoveLeft or MoveRight, because they clamp to it.
				if(PlayerController.lane == PlayerController.Lane.Center)
				{
					tempLaneX = laneCenterX;
				}
				else if(PlayerController.lane == PlayerController.Lane.Left)
				{
					tempLaneX = laneLeftX;
				}
				else if(PlayerController.lane == PlayerController.Lane.Right)
				{
					tempLaneX = laneRightX;
				}
				
				if (PlayerController.changeLaneToLeft)
				{
					MoveLeft();
				}
				if (PlayerController.changeLaneToRight)
				{
					MoveRight();
				}
				
				// Only one vertical mode runs per frame, in this priority: moveCameraDown, glider,
				// Fall/Land, resetCameraY, then jump.
				if (moveCameraDown)
				{
					MoveCameraDown();
				}
				else if(PlayerController.gliderActivated)
				{
					MoveUpGlider();
					
					this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(PlayerController.playerX, this.transform.position.y, this.transform.position.z), 0.1F);
				}
				else if (PlayerController.state == PlayerController.CharacterState.Fall || PlayerController.state == PlayerController.CharacterState.Land)
				{
					ResetCameraYGlider();
					
					this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(PlayerController.playerX, this.transform.position.y, this.transform.position.z), 0.1F);
				}
				else if(resetCameraY)
				{
					ResetCameraYJump();
				}
				else if (PlayerController.state == PlayerController.CharacterState.Jump || PlayerController.state == PlayerController.CharacterState.JumpRotate)
				{
					MoveUpJump();
				}
			}
		}
	}
	
	public void MoveRight()
	{
		this.transform.Translate(Vector3.right * laneChangingSpeed, Space.World);
		// Clamp against overshoot: at x 12.95 with speed 0.1 the step reaches 13.05, which is
		// snapped back to 13.
		if(this.transform.position.x > tempLaneX)
		{
			this.transform.position = new Vector3(tempLaneX, this.transform.position.y, this.transform.position.z);
		}
	}
	
	public void MoveLeft()
	{
		this.transform.Translate(-Vector3.right * laneChangingSpeed, Space.World);
		if(this.transform.position.x < tempLaneX)
		{
			this.transform.position = new Vector3(tempLaneX, this.transform.position.y, this.transform.position.z);
		}
	}
	
	public void MoveDown()
	{
		// Descends at lane speed and is clamped so y never goes below cameraBottomY (20).
		this.transform.Translate(-Vector3.up * laneChangingSpeed, Space.World);
		if(this.transform.position.y < cameraBottomY)
		{
			this.transform.position = new Vector3(this.transform.position.x, cameraBottomY, this.transform.position.z);
		}
	}
	
	public void MoveUpJump()
	{
		// With the default speed this rises 0.025 per frame and is capped at cameraJumpY (30).
		this.transform.Translate(Vector3.up * (laneChangingSpeed / 4), Space.World);
		if(this.transform.position.y > cameraJumpY)
		{
			this.transform.position = new Vector3(this.transform.position.x, cameraJumpY, this.transform.position.z);
		}
	}

	public void ResetCameraYJump()
	{
		// Eases y back to cameraY and z to 30 behind the player, leaving x unchanged.
		this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, cameraY, PlayerController.playerZ + cameraZ) , 0.1f);
	}

	public static bool directSet;
	/// <summary>
	/// Snaps the camera with no lerp: x 0, height cameraY, 30 behind the player, at the normal
	/// 15-degree pitch.
	/// </summary>
	public void DirectSetPos()
	{
		this.transform.position = new Vector3(0, cameraY, PlayerController.playerZ + cameraZ);
		this.transform.rotation = cameraRotation;
	}

	public void MoveUpGlider()
	{
		// The slow 0.03 factor makes the climb to height 100, 20 behind the player, gradual. The
		// caller separately lerps x toward the player.
		this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(0, cameraGliderY, (PlayerController.playerZ - 20)), 0.03f);
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, cameraGliderRotation, 0.1f);
	}
	
	public void ResetCameraYGlider()
	{
		this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(0, cameraY, PlayerController.playerZ + cameraZ), 0.1f);
		// Rotation uses Time.deltaTime as its lerp factor, while position uses a fixed 0.1.
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, cameraRotation, Time.deltaTime);
	}

	public void MoveCameraDown()
	{
		// Drops toward y 2 and 25 behind the player, keeping the current x.
		this.transform.position = Vector3.Lerp (this.transform.position, new Vector3(this.transform.position.x, cameraDownY, PlayerController.playerZ + cameraPitZ), 0.1f);
	}
}
