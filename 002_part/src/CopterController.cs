/*
 * Flies a helicopter placed on a path segment that drops two attacking enemies. While waiting it
 * descends 10 units per frame until below copterMinHeight. Once the player is within
 * copterMinimumDistance in z, it takes two free enemies from the AttackingEnemyList pool, puts
 * them in two different lanes at its own height and z, and sets them falling. After that it climbs
 * one unit per frame and is parked at z -4000 once 20 units behind the player. When the parent
 * PathObject deactivates, addEnemies and the start local position are restored so the drop can
 * repeat.
 */
using UnityEngine;

public class CopterController : MonoBehaviour	{
	private Transform player;
	public GameObject attakingEnemy;
	
	private float copterMinimumDistance = 400;
	private float copterMinHeight = 20;
	private bool addEnemies = false;
	private bool gliderRotate = false;
	private Animation copter;
	private PathObject nextPointObject;
	private bool stateReset;
	private Vector3 localPositionOnStart;

	// Use this for initialization
	void Start () {
		copter = gameObject.GetComponent<Animation>();
		copter.Play("move");
		addEnemies = true;

		nextPointObject = gameObject.transform.parent.GetComponent<PathObject>();
		stateReset = true;
		localPositionOnStart = gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(GuiButtonManager.pauseEnabled) {
			return;
		}

		// This reset runs once per deactivation, because stateReset stays true until the segment
		// is active again.
		if(!nextPointObject.activated && !stateReset) {
			stateReset = true;
			addEnemies = true;
			gameObject.transform.localPosition = localPositionOnStart;
			return;
		}

		if(nextPointObject.activated) {
			stateReset = false;
		}
		
		// Restarts the move animation whenever it has stopped.
		if(!copter.animation.IsPlaying("move")) {
			copter.Play("move");
		}

		if(PlayerController.gliderActivated){
			transform.position = new Vector3(0, 0, -4000);
		}
		// Example: with the copter at z 900 and the player at 520 the gap is 380, which is within
		// 400, so the drop happens on this frame.
		if(transform.position.z - PlayerController.playerZ <= copterMinimumDistance && addEnemies) {
			AttackingEnemyAI restrictedEnemy1 = getAttackingEnemy();
			AttackingEnemyAI restrictedEnemy2 = getAttackingEnemy();
			
			// The integer Random.Range excludes 3, so the three cases give left+center,
			// right+center or left+right lanes.
			switch(Random.Range(0, 3)) {
			case 0:
				restrictedEnemy1.transform.position = new Vector3(PlayerController.laneLeftX, transform.position.y, transform.position.z);
				restrictedEnemy1.lane = PlayerController.Lane.Left;
				restrictedEnemy2.transform.position = new Vector3(PlayerController.laneCenterX, transform.position.y, transform.position.z);
				restrictedEnemy2.lane = PlayerController.Lane.Center;
				break;
			case 1:
				restrictedEnemy1.transform.position = new Vector3(PlayerController.laneRightX, transform.position.y, transform.position.z);
				restrictedEnemy1.lane = PlayerController.Lane.Right;
				restrictedEnemy2.transform.position = new Vector3(PlayerController.laneCenterX, transform.position.y, transform.position.z);
				restrictedEnemy2.lane = PlayerController.Lane.Center;
				break;
			case 2:
				restrictedEnemy1.transform.position = new Vector3(PlayerController.laneLeftX, transform.position.y, transform.position.z);
				restrictedEnemy1.lane = PlayerController.Lane.Left;
				restrictedEnemy2.transform.position = new Vector3(PlayerController.laneRightX, transform.position.y, transform.position.z);
				restrictedEnemy2.lane = PlayerController.Lane.Right;
				break;
			}
			restrictedEnemy1.state = AttackingEnemyAI.AttackingEnemyState.Fall;
			restrictedEnemy2.state = AttackingEnemyAI.AttackingEnemyState.Fall;
			addEnemies = false;
		} else if(!addEnemies) {
			transform.Translate(Vector3.up);
			if(transform.position.z < PlayerController.playerZ - 20) {
				transform.position = new Vector3(0, 0, - 4000);
			}
		} else if(transform.position.y >= copterMinHeight) {
			transform.Translate(-Vector3.up * 10);
		}
	}
	
	/// <summary>
	/// Scans the pool for the first enemy whose activateEnemy is false, marks it active and turns
	/// its object on, so a second call finds a different one. Returns null when no enemy is free.
	/// </summary>
	private AttackingEnemyAI getAttackingEnemy() {
		for(int i = 0; i < AttackingEnemyList.attackingEnemyList.enemyList.Length ; i++) {
			if(AttackingEnemyList.attackingEnemyList.enemyList[i].activateEnemy == false) {
				AttackingEnemyList.attackingEnemyList.enemyList[i].activateEnemy = true;
				AttackingEnemyList.attackingEnemyList.enemyList[i].gameObject.SetActiveRecursively(true);
				return AttackingEnemyList.attackingEnemyList.enemyList[i];
			}
		}
		return null;
	}

}
