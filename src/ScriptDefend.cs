using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the character's defend animation for animationTime seconds on a "StartDefendAnimation"
/// notification; the character stays visible.
/// </summary>
public class ScriptDefend : MonoBehaviour {

	private Animator animator;
	public int animationTime = 3;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		animator.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "StartDefendAnimation");
	}

	private void StartDefendAnimation(Notification notification){
		animator.enabled = true;
		StartCoroutine(stopAnimation(animationTime));
	}

	IEnumerator stopAnimation(int time){
		yield return new WaitForSeconds(time);
		animator.enabled = false;
	}
}
