using UnityEngine;

/// <summary>
/// Message posted through the NotificationCenter: who sent it, its name and optional data.
/// </summary>
public class Notification {

	public Component sender;
	public string name;
	public object data;

	public Notification (Component aSender, string aName) : this(aSender, aName, null) {}

	public Notification (Component aSender, string aName, object aData) {
		sender = aSender;
		name = aName;
		data = aData;
	}
}
