/*
 * Runs the main menu scene. Start reads the saved sound setting and rewrites the level unlock
 * flags in PlayerPrefs. Update mirrors the sound flag onto a scene object and watches the back
 * key. OnGUI draws either the menu or an exit dialog, depending on wantToExit. The "SoundsOn" key
 * is shared with the options screen, and the mission script sets the "levelN" keys to 1.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	
	public Texture2D playBtn;
	public Texture2D moreGamesBtn;
	public Texture2D loading;
	public Texture2D dot;
	public Texture2D logo;
	public Texture2D soundOnBtn;
	public Texture2D soundOffBtn;
	public Texture2D shareBtn;
	/// <summary>
	/// Set by the play button. Once it is true, every later OnGUI pass draws the loading label and
	/// requests the level selection scene.
	/// </summary>
	bool isLoading = false;
	/// <summary>
	/// Switches OnGUI between the menu and the exit dialog. The back key sets it and the No button
	/// clears it.
	/// </summary>
	public bool wantToExit = false;
	public bool soundOn = false;
	public Texture2D bg,textLabel,yesBtn,noBtn,rateUsBtn;
	public GameObject soundObj;
	
	// Use this for initialization
	void Start () {

		// Shows an ad and then asks for the next one to be loaded. The same pair is used again on
		// the back key and on the Yes button.
		StartApp.StartAppWrapper.showAd();
		
		StartApp.StartAppWrapper.loadAd();
		
		// Only a stored 1 counts as on, so a missing key, which reads as 0, starts with sound off.
		if(PlayerPrefs.GetInt("SoundsOn") == 1)
		{
			soundOn = true;
		}
		else
		{
			soundOn = false;
		}
		
		// The first level is unlocked again on every visit to the menu.
		PlayerPrefs.SetInt("level1", 1);
		
		// Levels 2 to 10 keep the value 1 if they are already unlocked. Any other stored value,
		// including a missing key, is rewritten as 0, so after this block every level key exists
		// and holds 0 or 1.
		if(PlayerPrefs.GetInt("level2") == 1)
		{
			PlayerPrefs.SetInt("level2", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level2", 0);
		}
		
		if(PlayerPrefs.GetInt("level3") == 1)
		{
			PlayerPrefs.SetInt("level3", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level3", 0);
		}
		
		if(PlayerPrefs.GetInt("level4") == 1)
		{
			PlayerPrefs.SetInt("level4", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level4", 0);
		}
		
		if(PlayerPrefs.GetInt("level5") == 1)
		{
			PlayerPrefs.SetInt("level5", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level5", 0);
		}
		
		if(PlayerPrefs.GetInt("level6") == 1)
		{
			PlayerPrefs.SetInt("level6", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level6", 0);
		}
		
		if(PlayerPrefs.GetInt("level7") == 1)
		{
			PlayerPrefs.SetInt("level7", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level7", 0);
		}
		
		if(PlayerPrefs.GetInt("level8") == 1)
		{
			PlayerPrefs.SetInt("level8", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level8", 0);
		}
		
		if(PlayerPrefs.GetInt("level9") == 1)
		{
			PlayerPrefs.SetInt("level9", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level9", 0);
		}
		
		if(PlayerPrefs.GetInt("level10") == 1)
		{
			PlayerPrefs.SetInt("level10", 1);
		}
		else
		{
			PlayerPrefs.SetInt("level10", 0);
		}
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(soundOn)
		{
			soundObj.SetActive(true);
		}
		else
		{
			soundObj.SetActive(false);
		}
		
		// The back key does not quit; it raises the confirmation dialog drawn in OnGUI.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			wantToExit = true;
		}
	}
	
	void OnGUI()
	{
		if(!wantToExit)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height* 0.07f,Screen.width * 0.4f, Screen.height * 0.27f), logo);
			
			// The "label" style draws the texture with no button frame. Rectangles are fractions
			// of the screen, so at 1280x720 this one is at (896, 360) and is 256x108 pixels.
			if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height* 0.5f,Screen.width * 0.2f, Screen.height * 0.15f), playBtn,"label")) 
			{
				isLoading= true;
			}
			
			if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height* 0.65f,Screen.width * 0.2f, Screen.height * 0.15f), moreGamesBtn,"label")) 
			{
				Application.OpenURL("https://play.google.com/store/search?q=dratelin&hl=en");
			}
			
			
			if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height* 0.8f,Screen.width * 0.1f, Screen.height * 0.12f), shareBtn,"label")) 
			{
				gameObject.GetComponent<FacebookSharing>().ShareScoreOnFB();
				
			}
			
			// Only one sound button is drawn at a time, in the same rectangle. A click writes the
			// opposite value to "SoundsOn" and flips soundOn, and Update applies the change on the
			// next frame.
			if(soundOn)
			{
				if (GUI.Button(new Rect(Screen.width * 0.825f, Screen.height* 0.8f,Screen.width * 0.1f, Screen.height * 0.12f), soundOnBtn,"label")) 
				{
					PlayerPrefs.SetInt("SoundsOn", 0);
					soundOn = false;
				}
			}
			else
			{
				if (GUI.Button(new Rect(Screen.width * 0.825f, Screen.height* 0.8f,Screen.width * 0.1f, Screen.height * 0.12f), soundOffBtn,"label")) 
				{
					PlayerPrefs.SetInt("SoundsOn", 1);
					soundOn = true;
				}
			}
			
			// The loading label and dots are drawn in the same pass that requests the scene, so
			// they stay visible until the load takes over.
			if(isLoading)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height* 0.75f,Screen.width * 0.2f, Screen.height * 0.05f), loading);
				GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height* 0.78f,Screen.width * 0.015f, Screen.height * 0.015f), dot);
				
				GUI.DrawTexture(new Rect(Screen.width * 0.53f, Screen.height* 0.78f,Screen.width * 0.015f, Screen.height * 0.015f), dot);
				
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height* 0.78f,Screen.width * 0.015f, Screen.height * 0.015f), dot);
				
				
				Application.LoadLevel("LevelSelection");
			}
		}
		
		else
		{
			GUI.DrawTexture(new Rect(0, 0,Screen.width, Screen.height), bg);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.3f,Screen.width * 0.4f, Screen.height * 0.2f), textLabel);
			
			if (GUI.Button(new Rect(Screen.width * 0.325f,Screen.height * 0.6f,Screen.width * 0.15f, Screen.height * 0.15f),yesBtn,"label")) 
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				
				Application.Quit();
			}
			
			if (GUI.Button(new Rect(Screen.width * 0.567f,Screen.height* 0.6f,Screen.width * 0.15f, Screen.height * 0.15f), noBtn,"label")) 
			{
				wantToExit = false;
			}
			
			// The store page opens while the dialog stays up.
			if (GUI.Button(new Rect(Screen.width * 0.45f,Screen.height* 0.75f,Screen.width * 0.15f, Screen.height * 0.15f), rateUsBtn,"label")) 
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.deer.stag.hunting3d&hl=en");
			}
		}

	}
	
	
	
}
