using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen black overlay whose alpha moves every frame in the direction BeginFade sets; -1 fades
/// the scene in.
/// </summary>
public class Fading : MonoBehaviour {

	public float fadeSpeed = 0.8f;
	public float alpha = 1.0f;
	private int fadeDir = 0;

	// Update is called once per frame
	void Update () {
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
	}

	public float BeginFade (int direction) {
		fadeDir = direction;
		return fadeSpeed;
	}
}
