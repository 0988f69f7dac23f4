// Stand-in for the car controller asset (a store asset): there is no physics here, so km, the
// kilometres driven in this run, is 0 when the car starts and the scene player's drive command
// adds to it.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public static float km;

	void Start()
	{
		km = 0;
	}
}
