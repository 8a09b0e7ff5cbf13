using UnityEngine;

//Scope of the gun: Zoom toggles the scope view in and out, ZoomAdjust steps its magnification.
public class GunHanddle : MonoBehaviour {

	public bool zoomed = false;
	public int magnification = 0;

	public void Zoom()
	{
		zoomed = !zoomed;
	}

	public void ZoomAdjust(int step)
	{
		magnification = magnification + step;
	}
}
