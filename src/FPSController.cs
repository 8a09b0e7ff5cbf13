/*
 * Keeps a breath value that Holdbreath overwrites with its argument.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {

	public float breath = 0.0f;

	public void Holdbreath(float value)
	{
		breath = value;
	}
}
