using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands each posted notification to the observers of its name, in the order they were added, by
/// calling their method of that name.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		if (!notifications.ContainsKey(name)) {
			notifications[name] = new List<Component>();
		}
		notifications[name].Add(observer);
	}

	public void PostNotification (Component aSender, string aName) {
		PostNotification(new Notification(aSender, aName));
	}

	public void PostNotification (Notification aNotification) {
		List<Component> observers;
		// A name with no observer is dropped.
		if (notifications.TryGetValue(aNotification.name, out observers)) {
			foreach (Component observer in observers.ToArray()) {
				observer.SendMessage(aNotification.name, aNotification);
			}
		}
	}
}
