// A plain stand-in of the touch-controls asset's on-screen button: it draws a button at its screen
// rect and tells every listener its name when it is pressed.
using System;
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public static event Action<string> On_ButtonDown;
	public string buttonName;
	public Rect rect;
	public Texture2D texture;

	void OnGUI()
	{
		if (GUI.Button(rect, texture, "label") && On_ButtonDown != null)
			On_ButtonDown(buttonName);
	}
}
