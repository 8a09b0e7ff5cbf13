/*
 * Carries one public flag, zebraAttacked, false until something sets it.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public bool zebraAttacked = false;
}
