/*
 * Runs an enemy that stands on the track and strikes the player when they come close in its lane,
 * using a per-frame state machine: Fall and Land lower it, Idle waits, and Attack plays the hit
 * and then moves to Die or Dance. There are two kinds. A copter enemy is parked far away and
 * inactive until activateEnemy is set. A path enemy sits under a PathObject parent and resets
 * itself whenever that path is inactive. Death comes through the static enemyDie flag raised by
 * the player's collision code.
 */
using UnityEngine;

public class AttackingEnemyAI : MonoBehaviour
{
    public AttackingEnemyState state;
    private Animation enemy;
    public PlayerController.Lane lane;
    private PathObject nextPointObject;

    public enum AttackingEnemyState
    {
        Fall,
        Land,
        Idle,
        Attack,
        Die,
        Dance,
        Background
    }

    public bool stateReset;
    /// <summary>
    /// Height at which a falling enemy switches from Fall to Land; both states drop 1 unit per
    /// frame.
    /// </summary>
    private float landHeight = 10.0f;
    /// <summary>
    /// Z gap ahead of the player within which an Idle enemy in the player's lane attacks.
    /// </summary>
    private float enemyAttackDistance = 84.5f;
    /// <summary>
    /// Shared by every enemy: the first one in Attack to read it dies and clears it.
    /// </summary>
    public static bool enemyDie = false;
    private Vector3 localPositionOnStart;

    public bool activateEnemy;
    public bool isCopterEnemy;
    Collider collider;

    // Use this for initialization
    void Start()
    {
        stateReset = true;
        enemy = GetComponent<Animation>();
        collider = GetComponent<CapsuleCollider>();

        // Copter enemies start parked at z -4000 in Fall and deactivated.
        if (isCopterEnemy == true)
        {
            activateEnemy = false;
            stateReset = true;
            gameObject.transform.position = new Vector3(0, 0, -4000);
            state = AttackingEnemyState.Fall;
            collider.enabled = true;
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            // Path enemies remember their local spot under the parent path and are put back there
            // whenever the path goes inactive.
            nextPointObject = gameObject.transform.parent.GetComponent<PathObject>();
            localPositionOnStart = gameObject.transform.localPosition;
            state = AttackingEnemyState.Idle;
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.0f, gameObject.transform.position.z);
            collider.enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves while paused.
        if (GuiButtonManager.pauseEnabled) return;

        if (isCopterEnemy == true)
        {
            if (activateEnemy == false)
            {
                gameObject.SetActiveRecursively(false);
                return;
            }
        }
        else
        {

            // stateReset makes this reset run once per inactive period; it is cleared below once
            // the path is active again.
            if (!nextPointObject.activated && !stateReset)
            {
                stateReset = true;
                gameObject.transform.localPosition = localPositionOnStart;
                state = AttackingEnemyState.Idle;
                collider.enabled = true;

                return;
            }
        }

        stateReset = false;

        if (!isCopterEnemy)
        {
            // Lane is found by exact x equality, so an x between lanes keeps the last lane.
            if (transform.position.x == PlayerController.laneCenterX) lane = PlayerController.Lane.Center;
            else if (transform.position.x == PlayerController.laneLeftX) lane = PlayerController.Lane.Left;
            else if (transform.position.x == PlayerController.laneRightX) lane = PlayerController.Lane.Right;
        }

        // A copter enemy more than 100 units behind the player is parked again and reset to Fall.
        if (transform.position.z < (PlayerController.playerZ - 100.0f) && isCopterEnemy)
        {
            activateEnemy = false;
            stateReset = true;
            gameObject.transform.position = new Vector3(0, 0, -4000);
            state = AttackingEnemyState.Fall;
            collider.enabled = true;
        }

        UpdateEnemy();
    }


    public void UpdateEnemy()
    {
        switch (state)
        {
            case AttackingEnemyState.Fall:
                transform.Translate(-Vector3.up * 1.0f, Space.World);

                if (transform.position.y <= landHeight)
                {
                    EnemyLand();
                }
                break;
            case AttackingEnemyState.Land:
                transform.Translate(-Vector3.up * 1.0f, Space.World);

                if (transform.position.y <= 0.0f)
                {
                    EnemyIdle();
                }
                break;
            case AttackingEnemyState.Idle:
                // Example: with the player at z 1000 and the enemy at z 1080 in the same lane, the
                // gap is 80, which is no more than 84.5, so it attacks. A negative gap also
                // qualifies.
                if (PlayerController.lane == lane
                    && transform.position.z - PlayerController.playerZ <= enemyAttackDistance
                    && !PlayerController.gliderActivated)
                {
                    EnemyAttack();

                }
                else if(PlayerController.playerDied)
                {
                    EnemyDance();
                }

                // Idle enemies are pinned to ground height every frame.
                transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
                break;
            case AttackingEnemyState.Attack:
                if (enemyDie)
                {
                    EnemyDie();
                }
                else if (!enemy.animation.IsPlaying("hit"))
                {
                    EnemyDance();
                }

                break;
            case AttackingEnemyState.Die:
                // The enemy moves along its own forward direction while the hurt animation plays.
                // Dance has no case, so a dancing enemy stays put.
                if (enemy.animation.IsPlaying("hurt"))
                {
                    transform.Translate(transform.forward * 4.5f, Space.Self);
                }
                break;
        }
    }

    private void EnemyFall()
    {
        enemy.Play("jump_pose");
        state = AttackingEnemyState.Fall;
    }

    private void EnemyLand()
    {
        enemy.Play("jump_pose");
        state = AttackingEnemyState.Land;
    }

    private void EnemyIdle()
    {
        enemy.Play("alert");
        state = AttackingEnemyState.Idle;
    }

    private void EnemyAttack()
    {
        enemy.Play("hit");
        state = AttackingEnemyState.Attack;
    }

    private void EnemyDance()
    {
        enemy.Play("dance");
        state = AttackingEnemyState.Dance;
    }

    private void EnemyDie()
    {
        // Disabling the collider prevents a second hit, and clearing the static flag keeps other
        // enemies from dying on the same punch.
        collider.enabled = false;
        enemyDie = false;
        enemy.Play("hurt");
        state = AttackingEnemyState.Die;
    }
}
