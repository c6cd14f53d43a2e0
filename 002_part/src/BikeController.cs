/*
 * Keeps the bike's move animation looping and alternates the renderers of two effect objects. It
 * exposes itself through a static reference set in Start.
 */
using UnityEngine;

public class BikeController : MonoBehaviour 
{
	private Animation bike;
    public GameObject effect;
    public GameObject effect1;
    public static BikeController bikeControllerObject;
    private int frameCounter = 0;
    private bool showFirstEffect = false;

	// Use this for initialization
	void Start () 
    {
		bike = GetComponent<Animation> ();
		bike.Play ("move");
        bikeControllerObject = this;

	}
	
	// Update is called once per frame
	void Update () 
    {
        frameCounter++;
        // The counter starts at 1, so the flag flips on frames 5, 10, 15 and so on, and each
        // effect shows for five frames in turn.
        if (frameCounter % 5 == 0)
        {
            showFirstEffect = !showFirstEffect;
        }
        if (showFirstEffect == true)
        {
            effect.transform.renderer.enabled = true;
            effect1.transform.renderer.enabled = false;
        }
        else
        {
            effect.transform.renderer.enabled = false;
            effect1.transform.renderer.enabled = true;
        }
		if(!bike.animation.IsPlaying("move"))
		{
			bike.Play("move");
		}
	}
}
