/*
 * Plays this object's clip for three seconds whenever StartFlowersAnimation is posted, alongside
 * ScriptFlower's visual effect; the coroutine stops playback whatever the clip's length.
 */
using UnityEngine;
using System.Collections;

public class ScriptOle : MonoBehaviour {

	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		NotificationCenter.DefaultCenter().AddObserver(this, "StartFlowersAnimation");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void StartFlowersAnimation(Notification notification){
		StartCoroutine(startStopSound());
	}

	IEnumerator startStopSound (){
		audioSource.Play();
		yield return new WaitForSeconds(3f);
		audioSource.Stop();
	}
}
