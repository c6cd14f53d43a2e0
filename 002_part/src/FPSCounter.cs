/*
 * Shows a frame rate on the attached GUIText, sampled by a coroutine every frequency seconds, and
 * caps the target frame rate at 30.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(GUIText))]
public class FPSCounter: MonoBehaviour 
{
	// Fields
	public float frequency = 0.5f;
	
	// Properties
	public static int FramesPerSec { get; protected set; }
	
	// Methods
	private void Start()
	{		
		StartCoroutine(FPS());
	}
	
	private IEnumerator FPS()
	{
		// Infinite loop executed every "frequency" secondes.
		Application.targetFrameRate = 30;
		while(true)
		{
			// Update count
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			// realtimeSinceStartup ignores Time.timeScale, so 15 frames over 0.5 real seconds
			// rounds to 30 fps.
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;		
			
			// Display it
			FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
			guiText.text = FramesPerSec.ToString() + " fps";
		}
	}
}
