/*
 * Drives the game through Scenes.Command and checks the lines Engine.Log prints, each stamped with
 * a game time that moves 0.1 s a frame. The constructor clears the static state and loads
 * SceneGame fresh, and run returns only the output of its own commands. NotificationCenter is not
 * cleared, so observers from earlier scenes stay listed, and the tests rely on destroyed objects
 * ignoring SendMessage.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one; without it,
	/// balances, MarketPaid, inputON and time would carry over.
	/// </summary>
	public GameTests () {
		Console.SetOut(output);
		StoreInventory.Balances.Clear();
		SoomlaStore.MarketPaid = false;
		InputController.inputON = true;
		Time.time = 0;
		Scenes.Load("SceneGame");
	}

	string[] run (params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Scenes.Command(command);
		// Trimming drops carriage returns; the text ends in a newline, so the last entry is empty,
		// as the gallery test expects.
		return output.ToString().Split('\n').Select(line => line.Trim()).ToArray();
	}

	int coins () {
		return StoreInfo.GetItemByItemId("coins").GetBalance();
	}

	[Fact]
	public void SplashLoadsSceneGameAfterItsTwoSecondsAndEscapeQuits () {
		// Loading SceneLaunch keeps Time.time at 0, so 19 frames reach 1.9 without a load, and the
		// 20th, at 2.0, asks for SceneGame; key then runs one more frame, stamped 2.1.
		Scenes.Load("SceneLaunch");
		Assert.DoesNotContain(run("wait 1.9"), line => line.Contains("LoadLevel"));
		Assert.Contains("[2.0] LoadLevel SceneGame", run("wait 0.1"));
		Assert.NotNull(Scenes.Find("ScriptGameManager"));
		Assert.Contains("[2.1] Quit", run("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void UnknownCommandsAreNamedAndSkipped () {
		Assert.StartsWith("There is no Nothing.Here", run("Nothing.Here")[0]);
		Assert.StartsWith("There is no ScriptGameManager.Missing", run("ScriptGameManager.Missing")[0]);
	}

	[Fact]
	public void TurnOnOffInputSetsInputFromItsData () {
		NotificationCenter.DefaultCenter().PostNotification(new Notification(null, "TurnOnOffInput", false));
		Assert.False(InputController.inputON);
		NotificationCenter.DefaultCenter().PostNotification(new Notification(null, "TurnOnOffInput", true));
		Assert.True(InputController.inputON);
	}

	[Fact]
	public void NotificationsNoLongerReachAnUnloadedScene () {
		// After the reload the old tomato is destroyed: its observer still sits in the
		// NotificationCenter list, but SendMessage skips it, so its renderer stays disabled from
		// Start.
		SpriteRenderer old = Scenes.Find("ScriptTomato").GetComponent<SpriteRenderer>();
		Scenes.Load("SceneGame");
		NotificationCenter.DefaultCenter().PostNotification(null, "StartTomatoAnimation");
		Assert.False(old.enabled);
		Assert.True(Scenes.Find("ScriptTomato").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void TheSceneFadesInOverFrames () {
		Fading fading = Scenes.Find("Fading") as Fading;
		run("wait 0.1");
		// With direction -1, one frame lowers alpha by 0.8 × 0.1 = 0.08, to 0.92; two more seconds
		// pass 1 / 0.8 = 1.25 s, so alpha clamps to 0.
		Assert.InRange(fading.alpha, 0.5f, 0.99f);
		run("wait 2");
		Assert.Equal(0f, fading.alpha);
	}

	[Fact]
	public void PanelsOpenAndCloseAndTheGalleryStaysShutWhileInputIsOff () {
		// With no coins the throw is refused and the store panel drops instead.
		Assert.Contains("[0.0] PanelStore Animator trigger Down", run("ScriptGameManager.StartTomatosAnimation"));
		Assert.Equal(0, coins());
		Assert.DoesNotContain(run("ScriptGameManager.showBackgroundManager"), line => line.Contains("PanelGallery"));
		Assert.Contains("[0.0] PanelStore Animator trigger Up", run("ScriptGameManager.HideInAppPurchaseStore"));
		string[] lines = run("ScriptGameManager.showBackgroundManager", "ScriptGameManager.HideBackgroundManager");
		Assert.Equal(new[] { "[0.0] PanelGallery Animator trigger Down", "[0.0] PanelGallery Animator trigger Up", "" }, lines);
	}

	[Fact]
	public void AThrowChargesItsCoinsAndTheNextOpensTheStore () {
		SoomlaStore.MarketPaid = true;
		StoreInventory.BuyItem("small_pack");
		Assert.Equal(500, coins());
		string[] lines = run("ScriptGameManager.StartTomatosAnimation");
		// The throw takes 400 coins, 500 to 100; the next one needs more than 100, so the stub
		// refuses it and the store opens with the balance unchanged.
		Assert.Equal(100, coins());
		Assert.Contains("[0.0] Tomato SpriteRenderer enabled", lines);
		// The tomato's coroutine waits 3 s from time 0, so it ends in the 30th frame of wait 3.
		Assert.Contains("[3.0] Tomato SpriteRenderer disabled", run("wait 3"));
		Assert.Contains("[3.0] PanelStore Animator trigger Down", run("ScriptGameManager.StartTomatosAnimation"));
		Assert.Equal(100, coins());
	}

	[Theory]
	[InlineData("StartEgsAnimation", "Egg")]
	[InlineData("StartBirdsAnimation", "Bird")]
	[InlineData("StartFlowersAnimation", "Flower")]
	public void EveryThrowShowsItsSpriteForThreeSecondsAndPlaysTheDefend (string method, string name) {
		SoomlaStore.MarketPaid = true;
		StoreInventory.BuyItem("small_pack");
		string[] lines = run("ScriptGameManager." + method, "wait 0.1");
		Assert.Equal(100, coins());
		Assert.Contains("[0.0] " + name + " SpriteRenderer enabled", lines);
		Assert.Contains("[0.0] Character Animator enabled", lines);
		// InvokeRepeating with no delay is due at 0.0, but scheduled calls run only inside Frame
		// after time advances, so the first play is stamped 0.1.
		Assert.Contains("[0.1] " + name + " AudioSource play", lines);
		lines = run("wait 2.9");
		Assert.Contains("[3.0] " + name + " SpriteRenderer disabled", lines);
		Assert.Contains("[3.0] Character Animator disabled", lines);
	}

	[Fact]
	public void ASecondRecordingIsSharedOnceThroughWhatsApp () {
		// Kept to check that the first scene's manager is left alone once SceneGame is reloaded.
		ScriptVideoManager unloaded = (ScriptVideoManager)Scenes.Find("ScriptVideoManager");
		run("ScriptVideoManager.StartVideoRecording", "ScriptVideoManager.StopVideoRecording", "ScriptVideoManager.OnAcceptShare", "ScriptVideoManager.OnCancelShareWhats");
		string unloadedUrl = unloaded.urlShare;
		Scenes.Load("SceneGame");
		string[] lines = run("post StartVideoRecordingNot", "wait 1", "ScriptVideoManager.StopVideoRecording");
		Assert.Contains("[1.0] DialogShare active", lines);
		Assert.False(InputController.inputON);
		lines = run("ScriptVideoManager.OnAcceptShare");
		// Count pins that the dialog opens once, not once for each scene loaded so far.
		Assert.Equal(1, lines.Count(line => line.EndsWith("DialogShareWhats active")));
		Assert.Contains("[1.0] DialogShare inactive", lines);
		string url = ((ScriptVideoManager)Scenes.Find("ScriptVideoManager")).urlShare;
		Assert.Contains("[1.0] OpenURL whatsapp://send?text=" + WebUtility.UrlEncode(url), run("ScriptVideoManager.OnAcceptShareWhats"));
		Assert.True(InputController.inputON);
		Assert.Equal(unloadedUrl, unloaded.urlShare);
	}

	[Fact]
	public void PauseAndResumeTheRecordingAndCancelTheShare () {
		run("ScriptVideoManager.StartVideoRecording");
		// The Everyplay stub logs only real changes: pause while recording, resume while paused.
		Assert.Contains("[0.0] Everyplay recording paused", run("post PauseVideoRecording"));
		Assert.Contains("[0.0] Everyplay recording resumed", run("post ResumeVideoRecording"));
		run("ScriptVideoManager.StopVideoRecording");
		Assert.False(InputController.inputON);
		Assert.Contains("[0.0] DialogShare inactive", run("ScriptVideoManager.OnCancelShare"));
		Assert.True(InputController.inputON);
	}
}
