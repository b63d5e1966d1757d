using UnityEngine;
using System.Collections;

/// <summary>
/// Splash scene that waits loadingTime seconds and then loads "SceneGame".
/// </summary>
public class ScriptGameLaunch : MonoBehaviour {

	public int loadingTime = 2;

	// Use this for initialization
	void Start () {
		StartCoroutine(changeScene(loadingTime));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator changeScene(int time){
		yield return new WaitForSeconds(time);
		// The scene name must match an entry in the build settings or the load fails.
		Application.LoadLevel("SceneGame");
	}
}
