/*
 * Drives the enemy that runs up behind the player. Each frame it first measures the z gap to the
 * player, which can switch it to Follow, and then moves it according to a static state that other
 * scripts can set. In Appear it closes in slightly faster than the game, and in Follow it holds 20
 * units behind. In Disappear it falls back and destroys itself once more than 30 units behind,
 * clearing enemyChasing and its static reference. Outside lane changes and cutscenes, it also
 * steers sideways toward the player's x.
 */
using UnityEngine;

public class ChasingEnemyAI : MonoBehaviour 
{
	private Animation chasingEnemy;
    public GameObject shadow;
	
	public static ChasingEnemyState state;
	public enum ChasingEnemyState
	{
		Idle,
		Appear,
        Disappear,
		Follow,
		Capture
	}
	
	/// <summary>
	/// Z gap the enemy holds behind the player while following.
	/// </summary>
	private float maxPlayerEnemyDistanceZ = 20.0f;
	private float currPlayerEnemyDistance;
	
	public static bool appear;
	public static bool disappear;
    public static float enemyAppearSpeed;
    public static float enemyDisappearSpeed;
	
	public static bool enemyCapture;
    public static bool changeLane;
    public static ChasingEnemyAI chasingEnemyAI;

	// Use this for initialization
	void Start () 
	{
        chasingEnemyAI = this;
		chasingEnemy = transform.GetComponent<Animation>();
		state = ChasingEnemyState.Appear;
        currPlayerEnemyDistance = (PlayerController.playerZ - transform.position.z);

        // Starting guess for the approach speed; Appear replaces it with gameSpeed × 1.1 as soon
        // as the game is moving.
        enemyAppearSpeed = (Time.deltaTime * GameScript.maxGameSpeed) * 1.1f;
        enemyDisappearSpeed = GameScript.gameSpeed * 0.9f;

        // On a restart the enemy enters from the right lane.
        if (PlayerController.wasRestarted)
        {
            state = ChasingEnemyState.Appear;
            transform.position = new Vector3(PlayerController.laneRightX, transform.position.y, transform.position.z);
        }

        shadow.transform.renderer.enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateDistance();
		UpdateEnemy();
	}
	
	private void UpdateDistance()
	{
        if (PlayerController.endCutscene) return;

        currPlayerEnemyDistance = (PlayerController.playerZ - transform.position.z);

        //Player is in the roll / Debug speeding
        if (!PlayerController.playerRun && currPlayerEnemyDistance <= maxPlayerEnemyDistanceZ + 250.0f)
        {

            PlayerController.playerLookBack = true;

            //Enemy will switch lane
            if (currPlayerEnemyDistance <= (maxPlayerEnemyDistanceZ + 200.0f))
            {
                changeLane = true;
                PlayerController.laneChangingSpeed = 0.3f;
            }
        }
            //Atual logic
        else if (currPlayerEnemyDistance <= maxPlayerEnemyDistanceZ && state != ChasingEnemyState.Disappear)
		{
            state = ChasingEnemyState.Follow;
		}
	}
	
	private void UpdateEnemy()
	{
        // Handled before the switch, so the Capture state takes effect in the same frame.
        if (enemyCapture)
        {
            EnemyEndCustcene();
        }

		switch(state)
		{
			case ChasingEnemyState.Idle:
                if (PlayerController.playerRun)
                {
                    state = ChasingEnemyState.Appear;
                    return;
                }
                else
                {
                    // Idle keeps the enemy on the right lane x at ground height until the player
                    // runs.
                    transform.position = new Vector3(PlayerController.laneRightX, 0.0f, transform.position.z);
                }
                changeLane = false;
				break;
			case ChasingEnemyState.Appear:
				chasingEnemy["run"].speed = 1.2f;
                if (GameScript.gameSpeed != 0.0f)
                {
                    // Running 10% faster than the game closes the gap. With gameSpeed at zero the
                    // last speed is kept, and a non-running player gets a fixed 5 per frame.
                    enemyAppearSpeed = GameScript.gameSpeed * 1.1f;

                }
                //Enemy will hide in the debug/roll
                if (!PlayerController.playerRun)
                {
                    enemyAppearSpeed = 5.0f;
                }
                transform.Translate(transform.forward * enemyAppearSpeed, Space.Self);
				break;
			case ChasingEnemyState.Capture:
                transform.position = new Vector3(PlayerController.playerX, PlayerController.playerY, PlayerController.playerZ);
				break;
			case ChasingEnemyState.Follow:
                if (changeLane)
                {
                    // While switching lanes, the enemy matches game speed; otherwise it snaps to
                    // exactly 20 units behind the player.
                    transform.Translate(transform.forward * GameScript.gameSpeed, Space.Self);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, PlayerController.playerZ - maxPlayerEnemyDistanceZ);
                }
				break;
			case ChasingEnemyState.Disappear:
                if (PlayerController.playerDied)
                {
                    // After the player dies, the enemy backs off 3 units per frame. Otherwise it
                    // runs at 90% of game speed, so the player pulls away.
                    transform.Translate(-transform.forward * 3f, Space.Self);
                }
                else
                {
                    enemyDisappearSpeed = GameScript.gameSpeed * 0.9f;
                    transform.Translate(transform.forward * enemyDisappearSpeed, Space.Self);
                }
                //If player is near (cutscene), dont destroy
                if (transform.position.z < PlayerController.playerZ - 30.0f)
                {
                    PlayerController.enemyChasing = false;
                    chasingEnemyAI = null;
                    DestroyImmediate(gameObject);
                    // Returning skips the sideways steering, which would otherwise touch the
                    // destroyed transform.
                    return;
                }

				break;
		}

        if (!PlayerController.changeLaneToRight
            && !PlayerController.changeLaneToLeft
            && !PlayerController.endCutscene
            )
        {
            if (changeLane || CameraScript.cameraSet)
            {
                // Steps laneChangingSpeed per frame toward playerX, in whichever direction closes
                // the gap.
                if (PlayerController.playerX > transform.position.x)
                {
                    transform.Translate(Vector3.right * PlayerController.laneChangingSpeed, Space.Self);
                }
                if (PlayerController.playerX < transform.position.x)
                {
                    transform.Translate(-Vector3.right * PlayerController.laneChangingSpeed, Space.Self);
                }
            }
        }
	}

	private void EnemyEndCustcene()
	{
        //Execute some cool animation
        chasingEnemy.Play("cut_scene_random");
        shadow.transform.renderer.enabled = false;
        transform.position = new Vector3(PlayerController.playerX, PlayerController.playerY, PlayerController.playerZ);
        state = ChasingEnemyState.Capture;
        enemyCapture = false;
	}
}
