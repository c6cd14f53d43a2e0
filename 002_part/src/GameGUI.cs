/*
 * Empty OnGUI handler; attaching it draws nothing each GUI pass.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	void OnGUI() {
		
		
	}
}
