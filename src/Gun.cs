using UnityEngine;

//The gun fires when the on-screen fire button is pressed; the stags read bulletFired and clear it.
public class Gun : MonoBehaviour {

	public bool bulletFired = false;
	MissionScript mission;

	void OnEnable()
	{
		EasyButton.On_ButtonDown += On_ButtonDown;
	}

	void OnDisable()
	{
		EasyButton.On_ButtonDown -= On_ButtonDown;
	}

	void Start ()
	{
		mission = GameObject.Find("GeneralScripts").GetComponent<MissionScript>();
	}

	void On_ButtonDown(string buttonName)
	{
		if(buttonName == "Fire Button")
		{
			bulletFired = true;
			mission.bulletsFired++;
		}
	}
}
