/*
 * Runs track pickups, with the behaviour chosen by the object's name. Coins under a path segment
 * spin, are pulled toward the player while the magnet is on, and are restored when their segment
 * deactivates. Spawned coin clones are destroyed once passed. Other pickups start inactive, spin
 * their glow effect and are parked far behind the track once passed or collected. OnTriggerEnter
 * applies each pickup's effect through static fields on PlayerController and GameScript and plays
 * a sound through the CollectibleSoundManager singleton, so that manager's Start must have run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectiblesScript : MonoBehaviour {
	private const string COIN = "Coin";
	private const string COIN_CLONE = "Coin(Clone)";
	private const string MAGNET = "Magnet";
	private const string DIAMOND = "Diamond";
	private const string SKATES = "Skates";
	private const string MEGACOIN = "MegaCoin";
	private const string GLIDER = "GliderCollectible";
	
	public GameObject glowEffect;
	private bool glowTrigger = false;
	private Vector3 glowScaleMax = new Vector3(0.7f, 0.7f, 0.7f);
	private Vector3 glowScaleMin = new Vector3(0.3f, 0.3f, 0.3f);
	private Vector3 glowScalefactor = new Vector3(0.1f, 0.1f, 0.1f);
	/// <summary>
	/// Counts frames down: at zero glowTrigger flips and the counter restarts at 10, so the flip
	/// comes every 11 Update calls.
	/// </summary>
	private int glowScaleCounter;
	private PathObject nextPointObject;
	public bool stateReset;
	private Vector3 localPositionOnStart;

	static Dictionary<string, int> tagAnimationArray;

	static Dictionary<string, int> tagSoundArray;

	void Start()
	{
		// Clones only get a starting yaw of z + 2x degrees from their position and skip the rest
		// of Start, so stateReset stays false for them.
		if (transform.name == COIN_CLONE) {
			transform.Rotate(0, transform.position.z + transform.position.x * 2, 0);
			return;
		}
		else if(transform.name == COIN){
			// Regular coins must be children of a PathObject, whose activated flag decides when
			// the coin runs and when it is reset.
			nextPointObject = gameObject.transform.parent.GetComponent<PathObject>();
			renderer.enabled = true;
			localPositionOnStart = gameObject.transform.localPosition;
		}
		else {
			gameObject.SetActiveRecursively(false);
		}
		stateReset = true;

		if (transform.name == COIN) {
			transform.Rotate(0, transform.position.z + transform.position.x * 2, 0);
		} else {
			glowScaleCounter = 0;
		}
	}

	void Update()
	{
		if(transform.name == COIN) {
			// Once the parent segment deactivates after the coin has run, the coin is shown again
			// and put back at its start local position, undoing a collection or a magnet pull.
			if(!nextPointObject.activated && !stateReset) {
				stateReset = true;
				renderer.enabled = true;
				gameObject.transform.localPosition = localPositionOnStart;
			}

			// Coins stay idle until the camera is set and not rotating, their segment is active
			// and they sit at non-negative z.
			if(!CameraScript.cameraSet || CameraScript.rotateCamera || !nextPointObject.activated || transform.position.z<0) {
				return;
			}
		}
		stateReset = false;

		// During the end cutscene every pickup except regular coins, clones included, is moved to
		// z -4000.
		if(PlayerController.endCutscene && transform.name != COIN) {
			gameObject.transform.position = new Vector3(0, 0, -4000);
			stateReset = true;
			return;
		}

		if(glowScaleCounter == 0) {
			glowTrigger = !glowTrigger;
			glowScaleCounter = 10;
		} else  {
			glowScaleCounter--;
		}

		switch(transform.name) {
		case COIN:
		case COIN_CLONE:
			transform.RotateAround(Vector3.up, 0.1f);
			if(PlayerController.magnetActivated) {
				// The pull target is 5 above and 10 ahead of the player, and nearer coins move a
				// larger share of the gap each frame. A coin at most 40 ahead of the player moves
				// 30%, one 50 ahead moves 20% (the first test fails, the second passes), up to 80
				// ahead it moves 10%, and farther coins do not move.
				if(PlayerController.playerZ >= transform.position.z - 40) {
					transform.position = Vector3.Lerp(transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 5, PlayerController.playerZ + 10), 0.3f);
				} else if(PlayerController.playerZ >= transform.position.z - 60) {
					transform.position = Vector3.Lerp(transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 5, PlayerController.playerZ + 10), 0.2f);
				} else if(PlayerController.playerZ >= transform.position.z - 80) {
					transform.position = Vector3.Lerp(transform.position, new Vector3(PlayerController.playerX, PlayerController.playerY + 5, PlayerController.playerZ + 10), 0.1f);
				}
			}
			break;
			
		case MEGACOIN:
		case MAGNET:
		case DIAMOND:
		case GLIDER:
		case SKATES:
			glowEffect.transform.RotateAround(Vector3.forward, 0.05f);
			break;
		}
		// Once the player is 100 units past a pickup, clones are destroyed and other non-coin
		// pickups are parked and deactivated. Regular coins stay in place until their segment
		// resets them.
		if(PlayerController.playerZ - 100 >= transform.position.z) {
			if(transform.name == COIN_CLONE) {
				DestroyImmediate(gameObject);
			}
			else if(transform.name != COIN) {
				gameObject.transform.position = new Vector3(0, 0, -4000);
				stateReset = true;
				gameObject.SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// The entering collider is not checked, so any collider that enters collects the pickup.
	/// </summary>
	void OnTriggerEnter(Collider theCollision)
	{
		switch(transform.name) {
		case COIN:
		case COIN_CLONE:
			PlayerController.collectCoin = true;
			PlayerController.effectTime = Time.time;
			if(PlayerController.bikeActivated) {
				// While the bike is active, each coin counts as 4.
				GameScript.currentCoinsCollected += 4;
			} else {
				GameScript.currentCoinsCollected += 1;
			}
			if(transform.name == COIN_CLONE) {
				Destroy(gameObject);
			} else {
				// A regular coin is only hidden, not moved, so the reset in Update can show it
				// again later.
				renderer.enabled = false;
			}
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_COIN);
			break;
			
		case MAGNET:
			PlayerController.collectMagnet = true;
			PlayerController.effectTime = Time.time;
			PlayerController.positionWhenMagnetActivated = PlayerController.playerZ;
			PlayerController.magnetActivated = true;
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_MAGNET);
			break;
			
		case MEGACOIN:
			// MegaCoin adds 1000 coins and reuses the diamond collect flag and the magnet sound.
			GameScript.currentCoinsCollected += 1000;
			PlayerController.collectDiamond = true;
			PlayerController.effectTime = Time.time;
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_MAGNET);
			break;
			
		case DIAMOND:
			PlayerController.collectDiamond = true;
			PlayerController.effectTime = Time.time;
			PlayerController.timeSinceDiamondActivated = Time.time;
			PlayerController.diamondActivated = true;
			GameScript.currentDiamondsCollected += 1;
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_MAGNET);
			break;
			
		case SKATES:
			PlayerController.collectMagnet = true;
			PlayerController.skates = true;
			PlayerController.collectCoin = true;
			PlayerController.effectTime = Time.time;
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_MAGNET);
			break;
			
		case GLIDER:
			PlayerController.collectMagnet = true;
			PlayerController.collectCoin = true;
			PlayerController.effectTime = Time.time;
			PlayerController.glider = true;
			CollectibleSoundManager.collectibleSoundManager.playSound(CollectibleSoundManager.SOUND_MAGNET);
			break;
		}
		// Every pickup except a regular coin is parked at z -4000 and deactivated after
		// collection; a clone has already been handed to Destroy above.
		if(transform.name != COIN) {
			gameObject.transform.position = new Vector3(0, 0, -4000);
			stateReset = true;
			gameObject.SetActiveRecursively(false);
		}
	}
}
