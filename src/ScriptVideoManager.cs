/*
 * Wraps Everyplay screen recording and the sharing dialogs. Recording starts and stops either by
 * direct calls or by notification. Stopping shows a share dialog and locks input until the player
 * accepts or cancels, and accepting replays the last recording. A finished upload reports a video
 * id, which becomes the share text in a second dialog whose accept opens a messaging link.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptVideoManager : MonoBehaviour {

	public Image recButton, stopButton, alertRec, customDialogShare, customDialogShareWhats;
    public Text alertRecText;
	/// <summary>
	/// Empty until UploadDidComplete runs, and reset at each new recording so an earlier link is
	/// not reused.
	/// </summary>
	public string urlShare;
	

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "PauseVideoRecording");
		NotificationCenter.DefaultCenter().AddObserver(this, "ResumeVideoRecording");
        NotificationCenter.DefaultCenter().AddObserver(this, "StartVideoRecordingNot");
        NotificationCenter.DefaultCenter().AddObserver(this, "StopVideoRecordingNot");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy () {
		Everyplay.SharedInstance.UploadDidComplete -= UploadDidComplete;
	}

	public void StartVideoRecording(){
		urlShare = string.Empty;
		// Removing before adding keeps a single subscription even when recording is started
		// repeatedly; OnDestroy removes it for good.
		Everyplay.SharedInstance.UploadDidComplete -= UploadDidComplete;
		Everyplay.SharedInstance.UploadDidComplete += UploadDidComplete;
		if(Everyplay.IsSupported()){
			Everyplay.StartRecording();
		}
	}

	public void StartVideoRecordingNot (Notification notification){
		StartVideoRecording();
	}

	public void StopVideoRecordingNot (Notification notification){
		// Stopping also shows the share dialog and locks input, which OnAcceptShare or
		// OnCancelShare unlocks.
		Everyplay.StopRecording();
		customDialogShare.gameObject.SetActive(true);
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput",false));
	}

	public void PauseVideoRecording(Notification notification){
		// Pause and resume are guarded by the recorder's state, so a notification at the wrong
		// moment does nothing.
		if(Everyplay.IsRecording()){
			Everyplay.PauseRecording();
		}
	}

	public void ResumeVideoRecording(Notification notification){
		if(Everyplay.IsPaused()){
			Everyplay.ResumeRecording();
		}
	}

	public void StopVideoRecording(){
		// Stops through a notification rather than directly, so StopVideoRecordingNot runs for
		// this object and any other observer.
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "StopVideoRecordingNot", string.Empty));
	}

	public void PlayLastRecording(){
		Everyplay.PlayLastRecording();
	}

	public void OnAcceptShare(){
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
		customDialogShare.gameObject.SetActive(false);
		if (Everyplay.IsSupported()) {
			NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInputSoundReproVideo", false));
			PlayLastRecording();
		}
	}

	public void OnCancelShare(){
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
		customDialogShare.gameObject.SetActive(false);
	}

	void UploadDidComplete(int videoId) {
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "logScr", "finUpload"));
		// The URL contains the numeric video id plus trailing text, for example id 42 gives
		// ".../videos/42 by fentaria.co".
		urlShare = "https://everyplay.com/videos/" + videoId +" by fentaria.co";
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this, "logScr", videoId.ToString()));
		customDialogShareWhats.gameObject.SetActive(true);
	}

	public void OnAcceptShareWhats(){
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
		customDialogShareWhats.gameObject.SetActive(false);
		// The share text is URL-escaped so the link and its trailing words pass intact as the text
		// parameter.
		Application.OpenURL (string.Format ("whatsapp://send?text={0}",WWW.EscapeURL (urlShare)));
	}

	public void OnCancelShareWhats(){
		NotificationCenter.DefaultCenter().PostNotification(new Notification(this,"TurnOnOffInput", true));
		customDialogShareWhats.gameObject.SetActive(false);
	}
}
