/*
 * Shows a flower effect when the StartFlowersAnimation notification arrives. The sprite and
 * animator start disabled. On the notification they are enabled and a sound repeats, until a timer
 * coroutine cancels the sound and hides both after animationTime seconds.
 */
using UnityEngine;
using System.Collections;

public class ScriptFlower : MonoBehaviour {

	private Animator animator;
	private SpriteRenderer spriteRenderer;
	private AudioSource audioSource;
	public int animationTime = 3;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		animator = GetComponent<Animator>();
		animator.enabled = false;
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "StartFlowersAnimation");
	}
	
	private void StartFlowersAnimation(Notification notification){
		spriteRenderer.enabled = true;
		animator.enabled = true;
		StartCoroutine(stopAnimation(animationTime));
		// The sound plays at once and then every 0.4 s, so the default 3 s gives about eight plays
		// before stopAnimation calls CancelInvoke.
		InvokeRepeating("playSound",0f ,0.4f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator stopAnimation(int time){
		yield return new WaitForSeconds(time);
		CancelInvoke();
		animator.enabled = false;
		spriteRenderer.enabled = false;
	}

	void playSound (){
		audioSource.Play();
	}
}
