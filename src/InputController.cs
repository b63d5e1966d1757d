using UnityEngine;
using System.Collections;

/// <summary>
/// Holds whether the player's taps are taken; "TurnOnOffInput" sets inputON from its data.
/// </summary>
public class InputController : MonoBehaviour {

	public static bool inputON = true;
	public static bool inputONtouch = true;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "TurnOnOffInput");
	}

	private void TurnOnOffInput (Notification notification) {
		inputON = (bool)notification.data;
	}
}
