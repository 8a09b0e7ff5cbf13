using UnityEngine;

//Shares the game's store page through the web share page; no SDK.
public class FacebookSharing : MonoBehaviour {

	public void ShareScoreOnFB()
	{
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString("https://play.google.com/store/apps/details?id=com.dratelin.deer.stag.hunting3d&hl=en"));
	}
}
