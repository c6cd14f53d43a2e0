/*
 * Fades a crash overlay through a TweenAlpha. The static playCrash needs Start to have run, and it
 * restarts the tween. AnimationFinished marks the effect as over and ends reviving unless the
 * player is in the end cutscene.
 */
using UnityEngine;

public class CrashEffectScript : MonoBehaviour {
	private static TweenAlpha tweenAlpha;
	public static CrashEffectScript crashEffect;
	public static bool crashEffectOver;
	// Use this for initialization
	void Start () {
		crashEffect = this;
		tweenAlpha = gameObject.GetComponent<TweenAlpha>();
		tweenAlpha.alpha = 0;
		tweenAlpha.enabled = false;
	}

	public static void playCrash() {
		crashEffectOver = false;
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
	}

	public void AnimationFinished() {
		crashEffectOver = true;
		if(PlayerController.state != PlayerController.CharacterState.EndCutscene)
			PlayerController.reviving = false;
	}
}
