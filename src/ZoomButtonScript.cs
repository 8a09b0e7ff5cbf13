using UnityEngine;

//////////////////////////////////////PROJECT BRUTAL SAFARI///////////////////////////
///This script handles the on-screen zoom button of the gun.
///Each press steps the scope through its zoom levels:
///first zoom in, then zoom further, then zoom back out.
public class ZoomButtonScript : MonoBehaviour {

	GunHanddle scope;
	/// <summary>
	/// The three flags form a cycle, and exactly one is true at a time, starting with firstZoom.
	/// </summary>
	public bool firstZoom = true;
	public bool secondZoom;
	public bool zoomOut;
	FPSController FPSmotor;

	// Subscribe to the button events
	void OnEnable()
	{
		EasyButton.On_ButtonDown += On_ButtonDown;		
		
	}

	void OnDisable()
	{
		EasyButton.On_ButtonDown -= On_ButtonDown;	
		
	}

	/// <summary>
	/// Removing a handler that is not subscribed does nothing, so repeating the OnDisable removal
	/// here is harmless.
	/// </summary>
	void OnDestroy()
	{
		EasyButton.On_ButtonDown -= On_ButtonDown;		
		
	}

	void Start () 
	{
		scope = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();

		//Get the Component reference of the main controller that is attached to the Player
		FPSmotor = GameObject.Find("Player").GetComponent<FPSController>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		FPSmotor.Holdbreath(0f);
	}

	void On_ButtonDown(string buttonName)
	{
		//If the Script has diplayed the zoom for '01' animation then display the animation of '02'
		if(buttonName == "Zoom Button")
		{
			if(firstZoom == true)
			{
				scope.Zoom();
				firstZoom = false;
				secondZoom = true;
			}

			else if(secondZoom == true)
			{
				scope.ZoomAdjust(1);
				secondZoom = false;
				zoomOut = true;
			}

			else if(zoomOut == true)
			{
				scope.Zoom();
				// ZoomAdjust(-1) undoes the ZoomAdjust(1) made on the second press.
				scope.ZoomAdjust(-1);
				zoomOut = false;
				firstZoom = true;
			}
		}
	}
	
}
