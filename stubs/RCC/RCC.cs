// Stand-in for the Realistic Car Controller asset (RCC_Camera, RCC_CarControllerV3): the fields the game reads.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public int cameraSwitchCount;
}

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool repairNow;
}
