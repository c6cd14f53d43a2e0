/*
 * Moves its object forward every frame, scaled by direction and GameScript.gameSpeed.
 */
using UnityEngine;

public class DeleteThis : MonoBehaviour {
	public float direction;
		
	void Start () {
	
	}
	
	void Update () {
		transform.Translate(Vector3.forward * direction * GameScript.gameSpeed);
	}
}
