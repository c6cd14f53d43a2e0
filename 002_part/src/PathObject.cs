using UnityEngine;

/// <summary>
/// On each path piece. GameScript clears activated for at least one frame whenever it lays the
/// piece again; the coins, enemies and copter under it reset themselves while it is false and idle
/// until it is true again.
/// </summary>
public class PathObject : MonoBehaviour {
	public bool activated = true;
}
