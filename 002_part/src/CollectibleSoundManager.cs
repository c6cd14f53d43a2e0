/*
 * Plays pickup sounds through the AudioSource on its own object. Start stores the instance in a
 * static field so collectibles can call playSound, which swaps the clip and restarts playback; ids
 * other than coin and magnet are ignored.
 */
using UnityEngine;

public class CollectibleSoundManager : MonoBehaviour {
	public const int SOUND_NONE = -1;

	public const int SOUND_COIN = 0;
	public const int SOUND_MAGNET = 1;

	private int currentSound = SOUND_NONE;
	
	private AudioSource audioSource;
	
	/// <summary>
	/// Indexed by SOUND_COIN and SOUND_MAGNET, so it needs at least two clips.
	/// </summary>
	public AudioClip[] audioClip;
	
	public static CollectibleSoundManager collectibleSoundManager;
	
	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();
		collectibleSoundManager = this;
	}
	
	public void playSound(int clipId)
	{
		switch(clipId)
		{
		case SOUND_COIN:
			audioSource.clip = audioClip[SOUND_COIN];
			audioSource.Play();
			currentSound = SOUND_COIN;
			break;

		case SOUND_MAGNET:
			audioSource.clip = audioClip[SOUND_MAGNET];
			audioSource.Play();
			currentSound = SOUND_MAGNET;
			break;
		}
	}
}
