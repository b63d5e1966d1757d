/*
 * Drives the main screen's purchase actions and panels. Each of the four throw actions checks the
 * shared input flags and requires a coin balance of at least 400. It then broadcasts notifications
 * that lock input, start the defend and item animations and request the purchase, and schedules
 * turnInputOn to unlock input after animationduration seconds. With too few coins it logs a
 * -nomoney event and opens the store panel instead. The store and gallery panels move through
 * Animator triggers, locking input while open and unlocking it when closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Soomla.Store;

public class ScriptGameManager : MonoBehaviour {
	
	public Image panelStore, panelGallery;
	/// <summary>
	/// Seconds that input stays locked after a throw; the default 3 matches the default
	/// animationTime in ScriptFlower and ScriptTomato.
	/// </summary>
	public int animationduration = 3;
	
	// Use this for initialization
	void Start () {
			GetComponent<Fading>().BeginFade(-1);
	}
	
	// Update is called once per frame
	void Update () {
			if (Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
	}

	public void StartTomatosAnimation(){
		// Both flags must be on, otherwise the tap is ignored.
		if(InputController.inputON && InputController.inputONtouch){
			// Unlike the other three actions, this analytics event is posted before the balance
			// check, so a short balance logs both this event and the -nomoney one.
			NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartTomatosAnimation"));
			// 400 equals THROW_STUFF's price in TellaRelAssets; the check itself spends nothing,
			// and the cast assumes the coins id maps to a VirtualCurrency.
			if(((VirtualCurrency)StoreInfo.GetItemByItemId(TellaRelAssets.COIN_CURRENCY_ITEM_ID)).GetBalance() >= 400){
				// Input is locked first so no second action can start while this one plays.
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "TurnOnOffInput", false));
				NotificationCenter.DefaultCenter().PostNotification(this,"StartDefendAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"StartTomatoAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"BuyThrowStuff");
				// Nothing else in this method unlocks input after a throw; this coroutine does it.
				StartCoroutine(turnInputOn(animationduration));
			}else{
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartTomatosAnimation-nomoney"));
				ShowInAppPurchaseStore();
			}
		}
	}   
	
	public void StartFlowersAnimation(){
		if(InputController.inputON && InputController.inputONtouch){
			if(((VirtualCurrency)StoreInfo.GetItemByItemId(TellaRelAssets.COIN_CURRENCY_ITEM_ID)).GetBalance() >= 400){
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartFlowersAnimation"));
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "TurnOnOffInput", false));
				NotificationCenter.DefaultCenter().PostNotification(this,"StartDefendAnimation");
				// ScriptFlower and ScriptOle both observe this name, so one post starts both the
				// flower sprite and the separate sound.
				NotificationCenter.DefaultCenter().PostNotification(this,"StartFlowersAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"BuyThrowStuff");
				StartCoroutine(turnInputOn(animationduration));
			}else{
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartFlowersAnimation-nomoney"));
				ShowInAppPurchaseStore();
			}
		}
	}

	public void StartEgsAnimation(){
		if(InputController.inputON && InputController.inputONtouch){
			if(((VirtualCurrency)StoreInfo.GetItemByItemId(TellaRelAssets.COIN_CURRENCY_ITEM_ID)).GetBalance() >= 400){
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartEgsAnimation"));
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "TurnOnOffInput", false));
				NotificationCenter.DefaultCenter().PostNotification(this,"StartDefendAnimation");
				// The posted name is StartEggsAnimation, which differs from this method's name;
				// observers must register under this spelling.
				NotificationCenter.DefaultCenter().PostNotification(this,"StartEggsAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"BuyThrowStuff");
				StartCoroutine(turnInputOn(animationduration));
			}else{
			   NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartEgsAnimation-nomoney"));
				ShowInAppPurchaseStore();
			}
		}
	} 

	public void StartBirdsAnimation(){
		if(InputController.inputON && InputController.inputONtouch){
			if(((VirtualCurrency)StoreInfo.GetItemByItemId(TellaRelAssets.COIN_CURRENCY_ITEM_ID)).GetBalance() >= 400){
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartBirdsAnimation"));
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "TurnOnOffInput", false));
				NotificationCenter.DefaultCenter().PostNotification(this,"StartDefendAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"StartBirdsAnimation");
				NotificationCenter.DefaultCenter().PostNotification(this,"BuyThrowStuff");
				StartCoroutine(turnInputOn(animationduration));
			}else{
				NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "flurryEvent", "StartBirdsAnimation-nomoney"));
				ShowInAppPurchaseStore();
			}
		}
	} 

	/// <summary>
	/// Locks input without checking the flags, then lowers the store panel; HideInAppPurchaseStore
	/// reverses both.
	/// </summary>
	public void ShowInAppPurchaseStore(){
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", false));
		panelStore.gameObject.GetComponent<Animator>().SetTrigger("Down");
	}

	public void HideInAppPurchaseStore () {
		panelStore.gameObject.GetComponent<Animator>().SetTrigger("Up");
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
	}

	public void showBackgroundManager(){
		// Only inputON is checked here, not inputONtouch as in the throw actions.
		if(InputController.inputON){
			NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", false));
			panelGallery.gameObject.GetComponent<Animator>().SetTrigger("Down");
		}
	}
		
	/// <summary>
	/// Raises the gallery panel and unlocks input, whether or not showBackgroundManager locked it.
	/// </summary>
	public void HideBackgroundManager (){
		panelGallery.gameObject.GetComponent<Animator>().SetTrigger("Up");
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
	}

	/// <summary>
	/// Shared by all four throw actions to release the lock once the wait ends.
	/// </summary>
	private IEnumerator turnInputOn (int time){
		yield return new WaitForSeconds(time);
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "TurnOnOffInput", true));
	}
}
