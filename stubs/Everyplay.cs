// Stand-in for the Everyplay recording and sharing service, which can't run here: only the members
// the game calls. Playing the last recording stands for the player uploading it from Everyplay's
// player: the upload completes with the next video id and raises UploadDidComplete.
using System;
using UnityEngine;

public class Everyplay {
	public static Everyplay SharedInstance = new Everyplay();
	public event Action<int> UploadDidComplete;
	static bool recording, paused, recorded;
	static int lastVideoId;

	public static bool IsSupported () {
		return true;
	}

	public static bool IsRecording () {
		return recording;
	}

	public static bool IsPaused () {
		return paused;
	}

	public static void StartRecording () {
		recording = true;
		paused = false;
		Engine.Log("Everyplay recording started");
	}

	public static void StopRecording () {
		if (!recording) return;
		recording = paused = false;
		recorded = true;
		Engine.Log("Everyplay recording stopped");
	}

	public static void PauseRecording () {
		if (!recording || paused) return;
		paused = true;
		Engine.Log("Everyplay recording paused");
	}

	public static void ResumeRecording () {
		if (!paused) return;
		paused = false;
		Engine.Log("Everyplay recording resumed");
	}

	public static void PlayLastRecording () {
		if (!recorded) return;
		Engine.Log("Everyplay playing the last recording; upload complete, video " + ++lastVideoId);
		if (SharedInstance.UploadDidComplete != null) SharedInstance.UploadDidComplete(lastVideoId);
	}
}
