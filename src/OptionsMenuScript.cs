/*
 * Shows the options screen with a single sound checkbox, stored under the "SoundsOn" key that the
 * main menu also reads. Escape shows an ad and returns to the main menu.
 */
using UnityEngine;

public class OptionsMenuScript : MonoBehaviour {
	
	public Texture2D splash, backGround, soundLabel,optionsLabel,check,unCheck;
	public bool soundOn = true;
	
	// Use this for initialization
	void Start () {
		
		// Only a stored 1 means on, so a missing key turns the checkbox off even though the field
		// default is true.
		if(PlayerPrefs.GetInt("SoundsOn") == 1)
		{
			soundOn = true;
		}
		else
		{
			soundOn = false;
		}
		
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			
			Application.LoadLevel("MainMenu");
		}
	}
	
	void OnGUI()
	{
		// The splash is drawn first and the background over it, so the splash shows only where the
		// background lets it through.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), splash);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backGround);
		
		GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.6f, Screen.width * 0.15f , Screen.height * 0.07f), soundLabel);
		
		GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.3f , Screen.height * 0.1f), optionsLabel);
	
		// The checked and unchecked boxes share one rectangle. A click writes the opposite value
		// and flips the flag, which takes effect on the next GUI pass.
		if(soundOn)
		{
			if(GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.59f, Screen.width * 0.1f , Screen.height * 0.1f),
			check,"label"))	
			{
				PlayerPrefs.SetInt("SoundsOn", 0);
				soundOn = false;
			}
		}
		
		else
		{
			if(GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.59f, Screen.width * 0.1f , Screen.height * 0.1f),
			unCheck,"label"))	
			{
				PlayerPrefs.SetInt("SoundsOn", 1);
				soundOn = true;
			}
		}
	}
}
