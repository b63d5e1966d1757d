using UnityEngine;
using System.Collections;
using Soomla.Store;

/// <summary>
/// Sets up the Soomla store with TellaRelAssets and charges THROW_STUFF's coins on "BuyThrowStuff".
/// </summary>
public class ScriptStoreManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SoomlaStore.Initialize(new TellaRelAssets());
		NotificationCenter.DefaultCenter().AddObserver(this, "BuyThrowStuff");
	}

	private void BuyThrowStuff (Notification notification) {
		StoreInventory.BuyItem(TellaRelAssets.THROW_STUFF.ItemId);
	}
}
