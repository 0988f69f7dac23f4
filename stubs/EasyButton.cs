// Stand-in for EasyTouch's EasyButton (a store asset): isActivated and Scale as the scripts use
// them, and a receiver and message that the scene sets; a tap sends the message to the receiver.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public bool isActivated = true;
	public Vector2 Scale;
	public GameObject receiver;
	public string message;

	// sends the message only while the button is enabled, activated and its object active;
	// false when nothing answers
	public bool Tap()
	{
		if (!enabled || !isActivated || !gameObject.activeInHierarchy || message == null)
		{
			return false;
		}
		receiver.SendMessage(message);
		return true;
	}

	public override string ToString()
	{
		return "EasyButton" + (enabled ? "" : " disabled") + (isActivated ? "" : " deactivated") + (message == null ? "" : " -> " + message);
	}
}
