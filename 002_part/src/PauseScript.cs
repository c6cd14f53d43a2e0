/*
 * Draws the immediate-mode GUI for the start, pause and power-up buttons, and talks to other
 * scripts only through static fields. Pausing sets Time.timeScale and AudioListener.volume to
 * zero, and Resume or Start sets both back to 1.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public string mainMenuSceneName;
    public Font pauseMenuFont;
    /// <summary>
    /// Static, so other scripts can read the pause state; it is reset in Start because static
    /// values survive scene reloads.
    /// </summary>
    public static bool pauseEnabled = false;

    // Use this for initialization
    void Start()
    {
        pauseEnabled = false;
        Time.timeScale = 1.0f;
        AudioListener.volume = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnGUI()
    {
        // Set before anything is drawn so that every box and button below uses the pause font at
        // size 10.
        GUI.skin.box.font = pauseMenuFont;
        GUI.skin.box.fontSize = 10;
        GUI.skin.button.font = pauseMenuFont;
        GUI.skin.button.fontSize = 10;

        // The Start button shows whenever the player isn't running, even while the game is paused.
        if (!PlayerController.playerRun) {
            if (GUI.Button(new Rect(Screen.width / 2 - 35, Screen.height - 100, 70, 70), "Start")) {
                PlayerController.startGame = true;
            }
        }

        if (pauseEnabled)
        {
            if (GUI.Button(new Rect((Screen.width - 60), (10), 100, 100), "T"))
            {
                Debug.Log("Done");
            }

            // The box and buttons form a 500-pixel-wide column, centred horizontally and stacked
            // in 100-pixel steps from half the screen height minus 200.
            GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 200, 500, 100), "Pause Menu");

            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 100, 500, 100), "Restart"))
            {
                // Reloads the scene at build index 0.
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 , 500, 100), "Resume Game"))
            {
                pauseEnabled = false;
                Time.timeScale = 1.0f;
                AudioListener.volume = 1.0f;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 +100, 500, 100), "Quit Game"))
            {
                Application.Quit();
            }
        } else if (!pauseEnabled && CameraScript.cameraSet && !CameraScript.rotateCamera){
            if (GUI.Button(new Rect((Screen.width - 60), (Screen.height - 60), 50, 50), "P"))
            {
                pauseEnabled = true;
                AudioListener.volume = 0.0f;
                // A zero timeScale stops time-scaled motion, and Time.time stops advancing while
                // paused.
                Time.timeScale = 0.0f;
            }

            float widthOfBox = Screen.width;
            float heightOfBox = Screen.height;
            float pixelOffset = 80;
            
            if (!PlayerController.hidePowerButtons) {
               if (GUI.Button(new Rect(((Screen.width) - 80), ((10)), 70, 70), "M")) {
	                // Doubles on every click, so repeated presses compound: 1 becomes 2, then 4.
	                GameScript.speedFactor *= 2.0f;
	                PlayerController.boostActivated = true;
	                PlayerController.timeSinceBoostActivated = Time.time;

                }
               if (GUI.Button(new Rect(((Screen.width) - 80), ((10 + pixelOffset)), 70, 70), "B")) {
                    PlayerController.bike = true;
                    PlayerController.timeSinceBikeActivated = Time.time;
                }
            }
            
        }
    }
}
