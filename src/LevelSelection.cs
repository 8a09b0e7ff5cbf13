/*
 * Shows a ten-level map screen with immediate-mode GUI and starts the chosen level. Each frame,
 * OnGUI draws the background art and then one button per level. Whether a level is unlocked
 * depends on a PlayerPrefs key from level1 to level10. A click on an unlocked level stores its
 * number under "level", calls the ad wrapper to show and then load an ad, and switches to
 * StagScene. Update sends the Escape key back to SplashScene with the same ad calls.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
/// <summary>
/// Each unlocked level uses a plain texture and each locked level uses a Lock texture; level one
/// has no Lock texture.
/// </summary>
public Texture2D background,levelSelection, path, one, two, twoLock, three, threeLock, four, fourLock, five, fiveLock, six, sixLock, seven, sevenLock, eight, eightLock, nine, nineLock, ten, tenLock;
	void Start () {
	
	}
	void Awake () {
	
	}
	/// <summary>
	/// On Android the back button reports KeyCode.Escape, so this check also handles that button.
	/// </summary>
	void Update (){
		//ADS
						if(Input.GetKeyDown(KeyCode.Escape)){
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			Application.LoadLevel("SplashScene");
		}
		//ADS
	}
	
	/// <summary>
	/// Every rectangle is a fraction of the current screen size, so the layout scales with
	/// resolution; on a 1920x1080 screen the level one button is at (192, 702) and is 134.4 by 108
	/// pixels.
	/// </summary>
	void OnGUI(){
		// GUI draws in call order, so the background comes first and the buttons are drawn on top
		// of it.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), background);
		GUI.DrawTexture(new Rect(0.03f*Screen.width,0.03f*Screen.height,0.3f*Screen.width,0.2f*Screen.height), levelSelection);
		GUI.DrawTexture(new Rect(0,0.45f*Screen.height,0.99f*Screen.width,0.4f*Screen.height), path);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level counts as unlocked only when
		// its key holds exactly 1. Unlike the other levels, level one has no locked branch and
		// draws nothing while it is locked. The "label" style draws only the texture, with no
		// button frame.
		if(PlayerPrefs.GetInt("level1")==1){if(GUI.Button(new Rect (0.1f*Screen.width,0.65f*Screen.height,0.07f*Screen.width,0.1f*Screen.height),one, "label"))
				{
			//ADS
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			//ADS
					PlayerPrefs.SetInt("level", 1);
					Application.LoadLevel("StagScene");
			}
		}
		// Levels two to ten follow the same pattern at different map positions. The level number
		// passed to SetInt must match its key.
		if(PlayerPrefs.GetInt("level2")==1){ if(GUI.Button(new Rect (0.240f*Screen.width,0.51f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), two,"label"))
			{
				//ADS
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				//ADS
				PlayerPrefs.SetInt("level",2);
				Application.LoadLevel("StagScene");
			}
		}
		else if (GUI.Button(new Rect (0.24f*Screen.width,0.49f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), twoLock,"label")){}
		
		if(PlayerPrefs.GetInt("level3")==1){if(GUI.Button(new Rect (0.26f*Screen.width,0.75f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), three,"label"))
			{
				//ADS
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				//ADS
				PlayerPrefs.SetInt("level",3);
				Application.LoadLevel("StagScene");

			}
		}
		else if (GUI.Button(new Rect (0.26f*Screen.width,0.73f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), threeLock,"label")){}
			
			if(PlayerPrefs.GetInt("level4")==1){if(GUI.Button(new Rect (0.41f*Screen.width,0.85f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), four,"label"))
			{
				//ADS
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				//ADS
				PlayerPrefs.SetInt("level",4);
				Application.LoadLevel("StagScene");
			}
		}
		else if (GUI.Button(new Rect (0.41f*Screen.width,0.83f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), fourLock,"label")){}
				
				if(PlayerPrefs.GetInt("level5")==1){if(GUI.Button(new Rect (0.49f*Screen.width,0.65f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), five,"label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",5);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.49f*Screen.width,0.63f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), fiveLock,"label")){}

				if(PlayerPrefs.GetInt("level6")==1){if(GUI.Button(new Rect (0.635f*Screen.width,0.635f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), six, "label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",6);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.635f*Screen.width,0.615f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), sixLock,"label")){}
				
				if(PlayerPrefs.GetInt("level7")==1){if(GUI.Button(new Rect (0.725f*Screen.width,0.4f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), seven, "label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",7);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.725f*Screen.width,0.38f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), sevenLock,"label")){}
				
				if(PlayerPrefs.GetInt("level8")==1){if(GUI.Button(new Rect (0.795f*Screen.width,0.6f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), eight, "label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",8);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.795f*Screen.width,0.58f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), eightLock,"label")){}
				
				if(PlayerPrefs.GetInt("level9")==1){if(GUI.Button(new Rect (0.85f*Screen.width,0.8f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), nine, "label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",9);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.85f*Screen.width,0.78f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), nineLock,"label")){}
				
				// Level ten sits at 0.92 of the width, and its 0.07-wide button ends at 0.99, just
				// inside the right edge.
				if(PlayerPrefs.GetInt("level10")==1){if(GUI.Button(new Rect (0.920f*Screen.width,0.58f*Screen.height,0.07f*Screen.width,0.1f*Screen.height), ten, "label"))
				{
					//ADS
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					//ADS
					PlayerPrefs.SetInt("level",10);
					Application.LoadLevel("StagScene");
				}
		}
		else if (GUI.Button(new Rect (0.920f*Screen.width,0.56f*Screen.height,0.09f*Screen.width,0.12f*Screen.height), tenLock,"label")){}
	}

}
