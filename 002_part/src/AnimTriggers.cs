/*
 * Decides what happens when the player's collider touches an obstacle, an attacking enemy, a
 * manhole or a tutorial trigger, keyed by the other object's name. It returns nothing and works
 * only through static state on PlayerController and GameScript. Setting GameScript.gameSpeed to
 * zero halts the run, and one PlayerController flag (fallBack, fallFront, vehicleHit, stumble,
 * fallStumble, enemyHit or fallInPit) chooses the reaction the player plays. Collisions are
 * ignored while the player is dead, reviving, falling, gliding, landing, in a cutscene or boosted.
 */
using UnityEngine;

public class AnimTriggers : MonoBehaviour
{
    /// <summary>
    /// Obstacle names are matched exactly against the colliding GameObject's name in the switch
    /// below, so any name not listed here falls through to the default knock-back case.
    /// </summary>
    private const string TRUCK_SLIDE = "truckSlide";
    private const string OVERHANG = "OverHang";
    private const string TRUCK_JUMP = "truckJump";
    private const string BUS = "bus";
    private const string CAR = "car";
    private const string NEWS_VAN = "NewsVan";
    private const string GARBAGE_BIN = "GarbageBin";
    private const string MANHOLE = "ManHole";
    private const string PARKED_TRUCK = "ParkedTruck";
    private const string ROAD_BLOCK = "RoadBlock";
    private const string SHOPING_KART = "ShopingKart";
    private const string GATE_03 = "gate_03_2";
    private const string GATE_02 = "gate_02_collider";

    /// <summary>
    /// Public tutorial trigger names, matched in the switch and compared with currenTutorialState
    /// to decide whether the pause button gets enabled.
    /// </summary>
    public const string TUT_RIGHT = "TutorialColliderRight";
    public const string TUT_LEFT = "TutorialColliderLeft";
    public const string TUT_JUMP = "TutorialColliderJump";
    public const string TUT_ROLL = "TutorialColliderRoll";
    public const string TUT_PUNCH = "TutorialColliderPunch";

    /// <summary>
    /// Name of the tutorial trigger the current step expects; only a collision with that exact
    /// trigger enables the pause button.
    /// </summary>
    public static string currenTutorialState;
    public static bool tutorialComplete;

    /// <summary>
    /// Spawned enemies carry Unity's "(Clone)" suffix, so both the plain and the suffixed name get
    /// a case.
    /// </summary>
    private const string ATTACKING_ENEMY_CLONE = "AttackingEnemy(Clone)";
    private const string ATTACKING_ENEMY = "AttackingEnemy";

    private bool jumpAttack;
	private bool punchAttack;
    private PlayerController playerController;
    /// <summary>
    /// Lane of the struck obstacle, recomputed from its x position on each vehicle, barrier or
    /// enemy collision.
    /// </summary>
    private PlayerController.Lane ObstacleLane;

    public AudioClip punchSound;
    AudioSource audioSource;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        // PlayerController is looked up on this same GameObject, so this component must sit on the
        // player; the instance is only used for MoveLeft, MoveRight and DestroyBike, while
        // everything else goes through statics.
        playerController = gameObject.GetComponent("PlayerController") as PlayerController;
    }

    void OnCollisionEnter(Collision col)
    {
        if (PlayerController.playerDied || PlayerController.state == PlayerController.CharacterState.Fall
            || PlayerController.state == PlayerController.CharacterState.Glider || PlayerController.state == PlayerController.CharacterState.EndCutscene
            || PlayerController.state == PlayerController.CharacterState.StartCutscene || PlayerController.state == PlayerController.CharacterState.Land
            || PlayerController.reviving) return;

        float colliderPos = col.gameObject.transform.position.x;

        // While boosted the player passes through everything, including enemies and tutorial
        // triggers.
        if (PlayerController.boostActivated) return;

        // On the bike, any contact other than an attacking enemy costs the bike instead of the
        // run, and the flag asks GameScript to replace its paths for powers. Contains also matches
        // "AttackingEnemy(Clone)", so enemy contacts reach the switch, where the bike counts as a
        // punch.
        if (PlayerController.bikeActivated && col.gameObject.name.Contains(ATTACKING_ENEMY) == false)
        {
            playerController.DestroyBike();
            GameScript.callReplacePathsForPowers = true;
            return;
        }

        switch (col.gameObject.name)
        {
            // Slide-under obstacle: only SlideLoop or Roll clears it; any other state halts the
            // run and knocks the player back.
            case TRUCK_SLIDE:
                if (PlayerController.state != PlayerController.CharacterState.SlideLoop && PlayerController.state != PlayerController.CharacterState.Roll)
                {
                    GameScript.gameSpeed = 0.0f;
                    PlayerController.fallBack = true;
                }
                else
                {
                    //player past sliding lane okay.
                }
                break;
            case OVERHANG:
                if (PlayerController.state != PlayerController.CharacterState.SlideLoop && PlayerController.state != PlayerController.CharacterState.Roll)
                {
                    GameScript.gameSpeed = 0.0f;
                    PlayerController.fallBack = true;
                }
                else
                {
                    //player past sliding lane okay.
                }
                break;
            // Truck to jump over: any contact with this collider is a hit regardless of state.
            case TRUCK_JUMP:
                GameScript.gameSpeed = 0.0f;
                PlayerController.fallBack = true;

                break;
            // Wide vehicles are classed only as Left or Right of the center lane x. A collider
            // exactly on laneCenterX leaves ObstacleLane as it was from the previous collision.
            case BUS:
            case PARKED_TRUCK:
                if (colliderPos < PlayerController.laneCenterX)
                {
                    ObstacleLane = PlayerController.Lane.Left;
                }
                else if (colliderPos > PlayerController.laneCenterX)
                {
                    ObstacleLane = PlayerController.Lane.Right;
                }

                // Mid lane change, the player bounces back only when leaving Center toward the
                // vehicle's side. For example, moving right from Center into a bus on the Right
                // calls MoveLeft and stumbles; any other lane-change contact is a side hit.
                if (PlayerController.changingLane)
                {
                    if (PlayerController.changeLaneToRight && ObstacleLane == PlayerController.Lane.Right && PlayerController.lane == PlayerController.Lane.Center)
                    {
                        playerController.MoveLeft();
                        // A stumble while the chasing enemy is already behind becomes a fall,
                        // which also stops the run.
                        if (!PlayerController.enemyChasing)
                        {
                            PlayerController.stumble = true;
                        }
                        else
                        {
                            GameScript.gameSpeed = 0.0f;
                            PlayerController.fallStumble = true;
                        }
                    }
                    else if (PlayerController.changeLaneToLeft && ObstacleLane == PlayerController.Lane.Left && PlayerController.lane == PlayerController.Lane.Center)
                    {
                        playerController.MoveRight();
                        if (!PlayerController.enemyChasing)
                        {
                            PlayerController.stumble = true;
                        }
                        else
                        {
                            GameScript.gameSpeed = 0.0f;
                            PlayerController.fallStumble = true;
                        }
                    }
                    else
                    {
                        GameScript.gameSpeed = 0.0f;

                        // Buses play the vehicle-hit reaction; parked trucks knock the player
                        // back.
                        if (col.gameObject.name == BUS)
                        {
                            PlayerController.vehicleHit = true;
                        }
                        else
                        {
                            PlayerController.fallBack = true;
                        }
                        return;
                    }
                }
                else
                {
                    // When the player is not changing lanes, the vehicle hits if the player shares
                    // its side or stands in Center.
                    if (PlayerController.lane == ObstacleLane || PlayerController.lane == PlayerController.Lane.Center)
                    {
                        GameScript.gameSpeed = 0.0f;

                        if (col.gameObject.name == BUS)
                        {
                            PlayerController.vehicleHit = true;
                        }
                        else
                        {
                            PlayerController.fallBack = true;
                        }
                        return;
                    }
                }

                break;
            case CAR:
                // Cars use a tolerance of 5 around the center lane x, giving three lanes. With
                // laneCenterX at 0, a car at x 3 is Center, one at x -12 is Left and one at x 12
                // is Right.
                if (colliderPos < PlayerController.laneCenterX - 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Left;
                }
                else if (colliderPos > PlayerController.laneCenterX + 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Right;
                }
                else
                {
                    ObstacleLane = PlayerController.Lane.Center;
                }

                if (PlayerController.changingLane)
                {
                    // A lane mismatch while moving means the player ran into the car's side, so it
                    // is a hit. A match sends the player back the opposite way with a stumble.
                    if (PlayerController.lane != ObstacleLane)
                    {
                        GameScript.gameSpeed = 0.0f;
                        PlayerController.vehicleHit = true;
                    }
                    else
                    {
                        if (PlayerController.changeLaneToLeft)
                        {
                            playerController.MoveRight();
                            if (!PlayerController.enemyChasing)
                            {
                                PlayerController.stumble = true;
                            }
                            else
                            {
                                GameScript.gameSpeed = 0.0f;
                                PlayerController.fallStumble = true;
                            }
                        }
                        else if (PlayerController.changeLaneToRight)
                        {
                            playerController.MoveLeft();
                            if (!PlayerController.enemyChasing)
                            {
                                PlayerController.stumble = true;
                            }
                            else
                            {
                                GameScript.gameSpeed = 0.0f;
                                PlayerController.fallStumble = true;
                            }
                        }
                    }
                }
                else
                {
                    // When the player is not changing lanes, only a car in the player's own lane
                    // hits.
                    if (PlayerController.lane == ObstacleLane)
                    {
                        GameScript.gameSpeed = 0.0f;
                        PlayerController.vehicleHit = true;
                        return;
                    }
                }

                break;
            // Smaller obstacles and gates share the car's lane logic, but a side contact knocks
            // the player back instead of playing a vehicle hit.
            case NEWS_VAN:
            case GATE_03:
            case GATE_02:
            case ROAD_BLOCK:
            case GARBAGE_BIN:
            case SHOPING_KART:
                if (colliderPos < PlayerController.laneCenterX - 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Left;
                }
                else if (colliderPos > PlayerController.laneCenterX + 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Right;
                }
                else
                {
                    ObstacleLane = PlayerController.Lane.Center;
                }

                if (PlayerController.changingLane)
                {
                    if (PlayerController.lane != ObstacleLane)
                    {
                        GameScript.gameSpeed = 0.0f;
                        PlayerController.fallBack = true;
                    }
                    else
                    {
                        if (PlayerController.changeLaneToLeft)
                        {
                            playerController.MoveRight();
                            if (!PlayerController.enemyChasing)
                            {
                                PlayerController.stumble = true;
                            }
                            else
                            {
                                GameScript.gameSpeed = 0.0f;
                                PlayerController.fallStumble = true;
                            }
                        }
                        else if (PlayerController.changeLaneToRight)
                        {
                            playerController.MoveLeft();
                            if (!PlayerController.enemyChasing)
                            {
                                PlayerController.stumble = true;
                            }
                            else
                            {
                                GameScript.gameSpeed = 0.0f;
                                PlayerController.fallStumble = true;
                            }
                        }
                    }
                }
                else
                {
                    if (PlayerController.lane == ObstacleLane)
                    {
                        GameScript.gameSpeed = 0.0f;
                        // Gates throw the player forward; the other obstacles knock them back.
                        if (col.gameObject.name == GATE_02 || col.gameObject.name == GATE_03)
                        {
                            PlayerController.fallFront = true;
                        }
                        else
                        {
                            PlayerController.fallBack = true;
                        }
                        return;
                    }
                }

                break;
            case ATTACKING_ENEMY_CLONE:
            case ATTACKING_ENEMY:
                // Enemies use the same ±5 lane classification, and contact only counts when the
                // enemy is in the player's lane.
                if (colliderPos < PlayerController.laneCenterX - 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Left;
                }
                else if (colliderPos > PlayerController.laneCenterX + 5.0f)
                {
                    ObstacleLane = PlayerController.Lane.Right;
                }
                else
                {
                    ObstacleLane = PlayerController.Lane.Center;
                }

                if (PlayerController.lane == ObstacleLane)
                {
                    // The punch sound plays on every same-lane contact, whether the player or the
                    // enemy lands the blow.
                    audioSource.clip = punchSound;
                    audioSource.Play();

                    // A punch or the bike sets the static AttackingEnemyAI.enemyDie, which an
                    // attacking enemy consumes in its Update, and counts the hit. Otherwise the
                    // run stops and the player takes the hit.
                    if (PlayerController.state == PlayerController.CharacterState.Punch || PlayerController.bikeActivated)
                    {
                        AttackingEnemyAI.enemyDie = true;
                        GameScript.currentEnemiesHit++;
                    }
                    else
                    {
                        GameScript.gameSpeed = 0.0f;
                        PlayerController.enemyHit = true;
                    }
                }

                break;
            case MANHOLE:
                // The manhole's position is stored on PlayerController before fallInPit is raised.
                PlayerController.pitPosition = col.gameObject.transform.position;
                GameScript.gameSpeed = 0.0f;
                PlayerController.fallInPit = true;
                break;
            case TUT_RIGHT:
            case TUT_LEFT:
            case TUT_JUMP:
            case TUT_ROLL:
            case TUT_PUNCH:

                
                // Only the trigger matching the current tutorial step enables the pause button,
                // but every tutorial trigger still pauses the run.
                if (col.gameObject.name == currenTutorialState)
                {
                    GuiButtonManager.pauseEnabled = true;
                }

                GuiButtonManager.pausedDueToCollisionWithTutorial = true;
                //Pause Run
                Time.timeScale = 0;
                GameScript.gameSpeed = 0.0f;
                break;
            default:
                // Any collider whose name is not listed is treated as a knock-back obstacle.
                GameScript.gameSpeed = 0.0f;
                PlayerController.fallBack = true;

                break;
        }
    }
}
