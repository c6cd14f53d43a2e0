// The rules the jobs rest on, through the scripts themselves: in-process on the game booted as the host boots it.
using System.Reflection;
using UnityEngine;
using Xunit;
using State = PlayerController.CharacterState;
using Lane = PlayerController.Lane;

/// <summary>
/// Drives the runner's collision handling directly: each case resets the shared static flags, sends
/// one collision and reads back which outcome flag got set. All cases share one booted world and
/// its statics, so a flag left set by one test, such as the tutorial freeze, would carry into later
/// ones.
/// </summary>
public class Rules
{
	/// <summary>
	/// Kept across every case; the game is booted again only when this is null or its Unity object
	/// has been destroyed.
	/// </summary>
	static AnimTriggers runner;

	// The runner in the given state and lane, every outcome flag clear, then it touches the named object at x.
	static void Hit(string name, float x, State state, Lane lane, int changing = 0, Action also = null)
	{
		if (runner == null || !runner) { World.Boot(); runner = PlayerController.playerController.GetComponent<AnimTriggers>(); }
		PlayerController.state = state;
		PlayerController.lane = lane;
		// The sign of changing gives the lane change in progress: 0 none, -1 toward the left, +1
		// toward the right, so +1 sets changingLane and changeLaneToRight only.
		PlayerController.changingLane = changing != 0;
		PlayerController.changeLaneToLeft = changing < 0;
		PlayerController.changeLaneToRight = changing > 0;
		// Clears every flag Outcome reads and every modifier (revive, boost, bike, chase), so a
		// result can only come from this hit.
		PlayerController.fallBack = PlayerController.fallFront = PlayerController.vehicleHit = PlayerController.stumble = false;
		PlayerController.fallStumble = PlayerController.fallInPit = PlayerController.enemyHit = AttackingEnemyAI.enemyDie = false;
		PlayerController.playerDied = PlayerController.reviving = PlayerController.boostActivated = PlayerController.bikeActivated = false;
		PlayerController.enemyChasing = GameScript.callReplacePathsForPowers = false;
		// A nonzero speed lets Outcome tell a hit that stopped the run (speed 0) from one that did
		// nothing.
		GameScript.gameSpeed = 3;
		// Runs after the reset, so a case can switch a modifier back on before the collision.
		also?.Invoke();
		var obstacle = new GameObject(name);
		// The name and the x position together pick the rule; in these cases x -15, 0 and 15 line
		// up with the left, centre and right lanes seen in the run statuses.
		obstacle.transform.position = new Vector3(x, 0, 0);
		runner.SendMessage("OnCollisionEnter", World.Touch(obstacle));
		// Destroyed at once so the obstacle cannot touch the runner again in a later case.
		UnityEngine.Object.DestroyImmediate(obstacle);
	}

	/// <summary>
	/// Joins the set outcome flags in a fixed order with commas; with none set it reports stopped
	/// if gameSpeed fell to 0 and passed otherwise, so a bus that sets only vehicleHit gives
	/// vehicleHit.
	/// </summary>
	static string Outcome() => string.Join(",", new (bool, string)[] { (PlayerController.fallBack, "fallBack"), (PlayerController.fallFront, "fallFront"),
		(PlayerController.vehicleHit, "vehicleHit"), (PlayerController.stumble, "stumble"), (PlayerController.fallStumble, "fallStumble"),
		(PlayerController.fallInPit, "fallInPit"), (PlayerController.enemyHit, "enemyHit"), (AttackingEnemyAI.enemyDie, "enemyDie") }
		.Where(f => f.Item1).Select(f => f.Item2)) is var s && s != "" ? s : GameScript.gameSpeed == 0 ? "stopped" : "passed";

	/// <summary>
	/// A bus at x 15 hits in the Right and Center lanes but not in Left, and a glider passes it; a
	/// GarbageBin at x 4 still fells the runner where one at x 6 is passed; a name with no rule of
	/// its own gives fallBack.
	/// </summary>
	[Theory]
	[InlineData("truckSlide", 0, State.Run, Lane.Center, "fallBack")]
	[InlineData("truckSlide", 0, State.Roll, Lane.Center, "passed")]
	[InlineData("bus", 15, State.Run, Lane.Right, "vehicleHit")]
	[InlineData("bus", 15, State.Run, Lane.Center, "vehicleHit")]
	[InlineData("bus", 15, State.Run, Lane.Left, "passed")]
	[InlineData("ParkedTruck", -15, State.Run, Lane.Center, "fallBack")]
	[InlineData("car", -15, State.Run, Lane.Left, "vehicleHit")]
	[InlineData("car", -15, State.Run, Lane.Center, "passed")]
	[InlineData("gate_02_collider", 0, State.Run, Lane.Center, "fallFront")]
	[InlineData("GarbageBin", 4, State.Run, Lane.Center, "fallBack")]
	[InlineData("GarbageBin", 6, State.Run, Lane.Center, "passed")]
	[InlineData("ManHole", 15, State.Jump, Lane.Left, "fallInPit")]
	[InlineData("truckJump", 0, State.Jump, Lane.Center, "fallBack")]
	[InlineData("something else", 0, State.Run, Lane.Center, "fallBack")]
	[InlineData("AttackingEnemy", 0, State.Run, Lane.Center, "enemyHit")]
	[InlineData("AttackingEnemy(Clone)", 0, State.Punch, Lane.Center, "enemyDie")]
	[InlineData("AttackingEnemy", 15, State.Run, Lane.Center, "passed")]
	[InlineData("bus", 15, State.Glider, Lane.Right, "passed")]
	public void Obstacles_by_name_and_lane(string name, float x, State state, Lane lane, string outcome)
	{
		Hit(name, x, state, lane);
		Assert.Equal(outcome, Outcome());
	}

	[Theory]
	// Left to centre (lane already Center) into a bus on the right: back to the left with a stumble, or the run ends if chased.
	[InlineData("bus", 15, Lane.Center, +1, false, "stumble", Lane.Left)]
	[InlineData("bus", 15, Lane.Center, +1, true, "fallStumble", Lane.Left)]
	[InlineData("bus", 15, Lane.Right, +1, false, "vehicleHit", Lane.Right)]
	[InlineData("car", -15, Lane.Center, +1, false, "vehicleHit", Lane.Center)]
	[InlineData("car", 15, Lane.Right, +1, false, "stumble", Lane.Center)]
	[InlineData("RoadBlock", -15, Lane.Left, -1, false, "stumble", Lane.Center)]
	[InlineData("RoadBlock", 0, Lane.Left, -1, false, "fallBack", Lane.Left)]
	public void Lane_changes_into_an_obstacle_bounce_back_or_crash(string name, float x, Lane lane, int changing, bool chased, string outcome, Lane after)
	{
		// chased goes in through also because Hit clears enemyChasing first; with the chaser on,
		// the stumble becomes fallStumble.
		Hit(name, x, State.Run, lane, changing, () => PlayerController.enemyChasing = chased);
		Assert.Equal(outcome, Outcome());
		// The lane afterwards shows the bounce: a RoadBlock at x -15 sends the runner back to
		// Center, while one at x 0 leaves it in Left with fallBack.
		Assert.Equal(after, PlayerController.lane);
	}

	[Fact]
	public void Reviving_and_the_mask_ignore_hits_the_bike_pays_for_them_and_markers_freeze_the_run()
	{
		Hit("bus", 15, State.Run, Lane.Right, also: () => PlayerController.reviving = true);
		Assert.Equal("passed", Outcome());
		Hit("AttackingEnemy", 0, State.Run, Lane.Center, also: () => PlayerController.boostActivated = true);
		Assert.Equal("passed", Outcome());
		Hit("bus", 15, State.Bike, Lane.Right, also: () => PlayerController.bikeActivated = true);
		Assert.Equal("passed", Outcome());
		// The bike takes the hit instead: it is switched off and the path is asked to replace its
		// power-ups.
		Assert.False(PlayerController.bikeActivated);
		Assert.True(GameScript.callReplacePathsForPowers);
		Hit("AttackingEnemy", 0, State.Bike, Lane.Center, also: () => PlayerController.bikeActivated = true);
		Assert.Equal("enemyDie", Outcome());
		// With the tutorial waiting for the jump, touching the left marker freezes time, turns
		// pause off and records the freeze; touching the jump marker then turns pause back on.
		AnimTriggers.currenTutorialState = AnimTriggers.TUT_JUMP;
		Hit(AnimTriggers.TUT_LEFT, 0, State.Run, Lane.Center, also: () => GuiButtonManager.pauseEnabled = false);
		Assert.Equal((0f, false, true), (Time.timeScale, GuiButtonManager.pauseEnabled, GuiButtonManager.pausedDueToCollisionWithTutorial));
		Hit(AnimTriggers.TUT_JUMP, 0, State.Run, Lane.Center);
		Assert.True(GuiButtonManager.pauseEnabled);
		// Undoes the freeze, since later tests run in the same process.
		GuiButtonManager.pauseEnabled = GuiButtonManager.pausedDueToCollisionWithTutorial = false;
		Time.timeScale = 1;
	}
}
