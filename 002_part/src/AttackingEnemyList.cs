/*
 * Exposes its inspector-assigned attacking enemy array through a static reference set in Start.
 */
using UnityEngine;

public class AttackingEnemyList : MonoBehaviour 
{
	public AttackingEnemyAI [] enemyList;
	public static AttackingEnemyList attackingEnemyList;

	// Use this for initialization
	void Start () 
    {
        attackingEnemyList = this;
	}
}
