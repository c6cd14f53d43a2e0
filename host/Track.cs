// The runner with the prefabs it instantiates, and the track: path pieces, coins, power-ups, obstacles, enemies.
// Lanes are x = -15, 0, 15; the runner goes along +z. Obstacle names are the ones AnimTriggers compares.
using UnityEngine;

public static partial class Program
{
	static GameObject coinPrefab;

	static void BuildRunner(MeManager meM)
	{
		// Prefabs sit under an inactive holder, so they never run; Instantiate gives active copies.
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		var chaser = Make("ChasingEnemy", prefabs);
		Anim(chaser, "run:0.7 cut_scene_random:3");
		chaser.AddComponent<ChasingEnemyAI>().shadow = Shape("Shadow", chaser, Vector3.zero);
		var glider = Shape("Glider", prefabs, new Vector3(0, 10, 0));
		var bike = Make("Bike", prefabs);
		Anim(bike, "move:0.5");
		var bc = bike.AddComponent<BikeController>();
		bc.effect = Shape("Flame1", bike, new Vector3(0, 2, -4));
		bc.effect1 = Shape("Flame2", bike, new Vector3(0, 2, -4));
		coinPrefab = Coin("Coin", prefabs, Vector3.zero);

		var player = Make("Player", null);
		Anim(player, "alert_startscreen:1.5 alert_startscreen_to_run:1 alert_startscreen_idle_op_1:2 alert_startscreen_idle_op_2:2 "
			+ "run:0.7 run_lookingback:1 run_left:0.3 run_right:0.3 stumble_left:0.5 stumble_right:0.5 skate:0.7 jump:1 jump_rotate:1 "
			+ "punch:0.5 roll:1 slide:0.6 glider:1 glider_jump_pose:1 glider_jump_to_run:0.5 stumble:0.8 fall_static:1.5 "
			+ "frontfall_wall:1.5 stumble_fall:1.5 fall_pit:1.5 vehicle_hit:2 cut_scene_random:3 bike:1");
		player.AddComponent<AudioSource>();
		Box(player, new Vector3(6, 16, 4), false);
		player.AddComponent<Rigidbody>();
		var punch = Clip("punch", 0.4f);
		var pc = player.AddComponent<PlayerController>();
		pc.chasingEnemy = chaser;
		pc.prefabGlider = glider;
		pc.prefabBike = bike;
		pc.punchSound = punch;
		pc.shadow = Shape("Shadow", player, Vector3.zero);
		pc.rollerSkates = Shape("RollerSkates", player, Vector3.zero);
		pc.coinEffect = Shape("CoinEffect", player, new Vector3(0, 8, 0));
		pc.magnetEffect = Shape("MagnetEffect", player, new Vector3(0, 8, 0));
		pc.diamondEffect = Shape("DiamondEffect", player, new Vector3(0, 8, 0));
		pc.maskEffect = Shape("MaskEffect", player, new Vector3(0, 8, 0));
		pc.sharukhRenderer = meM.RahulPlayer = Shape("Rahul", player, Vector3.zero);
		meM.MeenaPlayer = Shape("Meena", player, Vector3.zero);
		meM.MeenaPlayer.SetActive(false);
		player.AddComponent<AnimTriggers>().punchSound = punch;
	}

	static GameObject Coin(string name, GameObject parent, Vector3 pos)
	{
		var c = Shape(name, parent, pos);
		Box(c, new Vector3(4, 4, 4), true);
		c.AddComponent<CollectiblesScript>();
		return c;
	}

	static GameObject Obstacle(string name, GameObject piece, float x, float z)
	{
		var o = Shape(name, piece, new Vector3(x, 0, z));
		Box(o, name == "ManHole" ? new Vector3(10, 2, 10) : new Vector3(10, 15, 8), false);
		return o;
	}

	static AttackingEnemyAI Enemy(GameObject parent, Vector3 pos, bool copter)
	{
		var e = Shape("AttackingEnemy", parent, pos);
		Anim(e, "jump_pose:1 alert:1 hit:1 dance:2 hurt:1");
		var capsule = e.AddComponent<CapsuleCollider>();
		capsule.radius = 3;
		capsule.height = 16;
		capsule.center = new Vector3(0, 8, 0);
		var ai = e.AddComponent<AttackingEnemyAI>();
		ai.isCopterEnemy = copter;
		return ai;
	}

	static void Coins(GameObject piece, float x, float from, float to, float step)
	{
		for (float z = from; z <= to; z += step) Coin("Coin", piece, new Vector3(x, 3, z));
	}

	// A piece starts at its position and ends at its NextPoint; the power-up point is where a power-up may come.
	static GameObject Piece(string name, float z, float length)
	{
		var p = Make(name, null, new Vector3(0, 0, z));
		p.AddComponent<PathObject>();
		var np = p.AddComponent<NextPoint>();
		np.m_NextPoint = Make("End", p, new Vector3(0, 0, length));
		np.m_PowerUpPoint = Make("PowerUpPoint", p, new Vector3(0, 3, length - 100));
		return p;
	}

	static void BuildTrack()
	{
		// Path1: the first stretch (to about 400) stays clear for the countdown; then coins in the centre
		// and room to steer; a garbage bin and a gate in the left lane.
		var p1 = Piece("Path1", 0, 1000);
		Coins(p1, 0, 420, 580, 20);
		Obstacle("GarbageBin", p1, -15, 700);
		Obstacle("gate_02_collider", p1, -15, 900);

		// Path2: a bus on the right, long and reaching into the centre lane; coins on both sides; a path
		// enemy and a truck to roll under in the left lane; coins in the centre.
		var p2 = Piece("Path2", 1000, 600);
		Obstacle("bus", p2, 15, 100).GetComponent<BoxCollider>().size = new Vector3(34, 15, 40);
		Coins(p2, -15, 140, 240, 25);
		Coins(p2, 15, 200, 260, 20);
		Enemy(p2, new Vector3(-15, 0, 300), false);
		Obstacle("truckSlide", p2, -15, 450);
		Coins(p2, 0, 300, 500, 25);

		// Path3: a car driving towards the runner and a manhole on the right, an unlisted barrier on the left;
		// the copter over the centre.
		var p3 = Piece("Path3", 1600, 600);
		// The car drives from the scene's start, 0.15 a frame, and so meets the runner about 150 on.
		Obstacle("car", p3, 15, 260).AddComponent<DeleteThis>().direction = -0.05f;
		Obstacle("ManHole", p3, 15, 350);
		Obstacle("Barrier", p3, -15, 200);
		var copter = Shape("Copter", p3, new Vector3(0, 60, 500));
		Anim(copter, "move:1");
		var pool = Make("CopterEnemies", null);
		var list = pool.AddComponent<AttackingEnemyList>();
		list.enemyList = new AttackingEnemyAI[4];
		for (int i = 0; i < 4; i++) list.enemyList[i] = Enemy(pool, new Vector3(0, 0, -4000), true);
		copter.AddComponent<CopterController>().attakingEnemy = list.enemyList[0].gameObject;

		// The tutorial piece: a marker across all lanes for each move, in the order the tutorial asks.
		var tutorial = Piece("TutorialPath", 0, 1100);
		string[] markers = { AnimTriggers.TUT_RIGHT, AnimTriggers.TUT_LEFT, AnimTriggers.TUT_JUMP, AnimTriggers.TUT_ROLL, AnimTriggers.TUT_PUNCH };
		for (int i = 0; i < markers.Length; i++)
			Box(Make(markers[i], tutorial, new Vector3(0, 0, 500 + 100 * i)), new Vector3(45, 16, 2), false);
		Coins(tutorial, 0, 1000, 1080, 20);

		var powerUps = new GameObject[5];
		// In this order the recycled pieces bring magnet, diamond, mega coin, skates, ... glider.
		string[] kinds = { "Magnet", "GliderCollectible", "MegaCoin", "Skates", "Diamond" };
		for (int i = 0; i < 5; i++)
		{
			powerUps[i] = Shape(kinds[i], null, new Vector3(0, 3, -4000));
			Box(powerUps[i], new Vector3(6, 6, 6), true);
			powerUps[i].AddComponent<CollectiblesScript>().glowEffect = Make("Glow", powerUps[i]);
		}

		var gs = Make("GameScript", null).AddComponent<GameScript>();
		gs.pathPieces = new[] { p1, p2, p3 };
		gs.tutorialPath = tutorial;
		gs.powerUps = powerUps;
		gs.coin = coinPrefab;
	}
}
