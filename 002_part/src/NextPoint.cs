/*
 * Each frame that m_NextPoint is over 100 units behind the player's z, this raises GameScript's
 * unload counters and sets its no-add flag.
 */
using UnityEngine;

public class NextPoint : MonoBehaviour {
	public GameObject m_NextPoint;
	public GameObject m_PowerUpPoint;
	public bool requiresDesign;
	public bool forceAdd;
	
	void Update () {
		if(m_NextPoint.transform.position.z < PlayerController.playerZ - 100) {
			GameScript.prefabsToUnload ++;
			GameScript.forceNoAddOnDestroy = forceAdd;
			if (requiresDesign) GameScript.designsToUnload ++;
		}		
	}
}
