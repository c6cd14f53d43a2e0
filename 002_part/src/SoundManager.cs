/*
 * Toggles all game audio and keeps the choice in the "SoundState" pref. soundOffClicked turns
 * audio on and soundOnClicked mutes it. Each one places one icon at this object's position and
 * sends the other out of view.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public bool state = true;
	
	public static float soundLevelBg;
	public static float soundLevelSfx;	
	
	public static float currentSoundLevelBg;
	public static float currentSoundLevelSfx;	
	
	public static SoundManager soundManager;
	
	public GameObject soundOn;
	public GameObject soundOff;
	
	static Vector3 outOfScreenVec;
	static Vector3 soundIconPos;
	static Vector3 soundOnPos;
	static Vector3 soundOffPos;
	
	// Use this for initialization
	void Start () {
		// Sound starts on when it was saved on, or when "SetPlayerPrefs" is still 0, as on a first
		// run.
		state = PlayerPrefs.GetInt("SoundState") == 1 || PlayerPrefs.GetInt("SetPlayerPrefs") == 0;
		soundManager = this;
		// The hidden spot is 100 units along z from soundOnPos.
		outOfScreenVec = new Vector3(soundOnPos.x,soundOnPos.y,soundOnPos.z+100.0f);
			if(state){
				soundOffClicked();
			}
			else{
				soundOnClicked();
			}
	}
	
	public void firstTimeCall(){
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void tweenPositionOutOfScreen(GameObject go){
		go.transform.position = outOfScreenVec;
	}
	
	public void tweenPositionINScreen(GameObject go){	
		if(state){
			go.transform.position = transform.position;
		}
		else{
			go.transform.position = transform.position;
		}
	}
	
	public void soundOnClicked(){
		Debug.Log("sound on clicked");
		// Mutes through the global listener volume, and also stops the music and disables the
		// camera's listener.
		AudioListener.volume=0f;
		state = false;	
		CameraScript.audioSource.Stop();
		tweenPositionOutOfScreen(soundOn.gameObject);
		tweenPositionINScreen(soundOff.gameObject);
		PlayerPrefs.SetInt("SoundState", state ? 1 : 0);
		stopIngameSound();
	}
	
	public void soundOffClicked(){
		Debug.Log("sound off clicked");
		AudioListener.volume=1f;
		state = true;
		playIngameSounds();
		tweenPositionOutOfScreen(soundOff);
		tweenPositionINScreen(soundOn);
		PlayerPrefs.SetInt("SoundState", state ? 1 : 0);
	}	

	
	public void playIngameSounds() {
	
		CameraScript.audioListener.enabled = true;
		// The music plays at half volume, the same level continueGame restores.
		CameraScript.audioSource.volume = 0.5f;
		CameraScript.audioSource.Play();
	}
	
	public void stopIngameSound(){
		CameraScript.audioListener.enabled = false;
		CameraScript.audioSource.volume = 0.0f;
	}
	
}
