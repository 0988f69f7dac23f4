// Stand-in for EasyTouch's EasyJoystick (a store asset): only isActivated, which the menu turns
// off and on.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public bool isActivated = true;

	public override string ToString()
	{
		return "EasyJoystick" + (isActivated ? "" : " deactivated");
	}
}
