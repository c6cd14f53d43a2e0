using UnityEngine;

public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Opens the store developer page through the platform's URL handler.
	/// </summary>
	void MoreGamesLink()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Brivilia+Ltd.");
	}
}
