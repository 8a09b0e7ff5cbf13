using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd ();

	}
	
	// Update is called once per frame
	void Update () {
	
		// Unity reports the Android back key as Escape, so pressing back shows the exit ad.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			showAdAndExit();
		}
	}
	
	// This function should be called from OnApplicationQuit method
	private void showAdAndExit() {
		StartApp.StartAppWrapper.showAdAndExit ();
	}
}
