using UnityEngine;
using System.Collections;

/// <summary>
/// Hidden egg sprite shown for animationTime seconds on a "StartEggsAnimation" notification.
/// </summary>
public class ScriptEgg : MonoBehaviour {
	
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
		// Renderer and animator stay off until the notification enables them.
		spriteRenderer.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "StartEggsAnimation");
	}
	
	private void StartEggsAnimation(Notification notification){
		spriteRenderer.enabled = true;
		animator.enabled = true;
		// stopAnimation cancels the repeating sound and hides the sprite again.
		StartCoroutine(stopAnimation(animationTime));
		// Sound repeats every 0.3 s, about 10 plays over the default 3 s.
		InvokeRepeating("playSound",0f ,0.3f);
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
