/*
 * Carries one public flag, isPaused, false until something sets it.
 */
using UnityEngine;

public class InGameUI : MonoBehaviour {

	public bool isPaused = false;
}
