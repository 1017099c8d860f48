/*
 * Drives the game's scripts through Program.Build and Program.Play, as the console host does, and
 * checks shown objects, clock labels, timeScale, volume and PlayerPrefs. Each test builds its
 * scene first, which empties Engine.objects of the previous test's objects. The constructor resets
 * prefs, the engine clock and volume, but not Time.timeScale or FadeOutCamera.alpha.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine stand-in is static, so the tests must not run in parallel.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Engine.time = 0;
		AudioListener.volume = 1;
	}

	static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Play (line);
	}

	static bool Shown (string name) {
		return Program.Find (name).activeInHierarchy;
	}

	/// <summary>
	/// The three timer labels joined by spaces, such as "00 44 50" after 15.5 of the 60 seconds.
	/// </summary>
	static string Clock () {
		return Program.Find ("mins").GetComponent<Text> ().text + " " + Program.Find ("secs").GetComponent<Text> ().text + " " + Program.Find ("MilliSecs").GetComponent<Text> ().text;
	}

	[Fact]
	public void ChangeCameraCyclesTheViews () {
		Program.Build ("level1");
		// The list repeats frontcam and LeftCamera to check that the cycle wraps; Distinct gives
		// the five views, of which only the current one may be shown.
		string[] views = { "frontcam", "LeftCamera", "RightCamera", "InnerCamera", "TopCamera", "frontcam", "LeftCamera" };
		foreach (string view in views) {
			Assert.Equal (new[] { view }, views.Distinct ().Where (Shown));
			Assert.Equal (view == "InnerCamera", Shown ("trainInterior"));
			Play ("ChangeCamera");
		}
	}

	[Fact]
	public void TimerCountsDownAndFailsTheLevelAtZero () {
		Program.Build ("level1");
		Play ("wait 15.5");
		Assert.Equal ("00 44 50", Clock ());
		Play ("wait 44.5");
		Assert.Equal ("00 00 00", Clock ());
		Assert.True (Shown ("levelFailedPanel"));
		Assert.Equal (0, Time.timeScale);

		Program.Build ("level1");
		// Arrival at 58 s puts the 2 s delay on the 60 s mark; completion wins and the failed
		// panel stays hidden.
		Play ("wait 58", "train Destination", "wait 2");
		Assert.Equal ("00 00 00", Clock ());
		Assert.True (Shown ("levelCompletePanel"));
		Assert.False (Shown ("levelFailedPanel"));
	}

	[Fact]
	public void ArrivalCompletesTheLevelTwoSecondsLater () {
		Program.Build ("level1");
		// 1.98 s is 99 frames, one short of the 2 s delay; the 100th frame completes the level.
		Play ("train Destination", "wait 1.98");
		Assert.False (Shown ("levelCompletePanel"));
		Play ("wait 0.02");
		Assert.True (Shown ("levelCompletePanel"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("level2"));

		Program.Build ("level2");
		// 58.5 s plus the 2 s delay passes the 60 s limit, so the clock runs out first.
		Play ("wait 58.5", "train Destination", "wait 2");
		Assert.False (Shown ("levelCompletePanel"));

		Program.Build ("level5");
		// With Level1Select at 5, arrival on level5 records PassengerModeCompleted at once, before
		// the delayed completion unlocks level6.
		Play ("set Level1Select 5", "train Destination");
		Assert.Equal (1, PlayerPrefs.GetInt ("PassengerModeCompleted"));
		Play ("wait 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("level6"));
	}

	[Fact]
	public void CarBlastsAndFailsTheLevelASecondLater () {
		Program.Build ("level1");
		Play ("train Car");
		Assert.True (Shown ("BlastEffect"));
		Assert.False (Shown ("Car"));
		Play ("wait 0.98");
		Assert.False (Shown ("levelFailedPanel"));
		Play ("wait 0.02");
		Assert.True (Shown ("levelFailedPanel"));
	}

	[Fact]
	public void ObstacleCrashesOnlyTheTrain () {
		Program.Build ("level1");
		FadeOutCamera.alpha = 1;
		// A collider left with the default tag, not train. Alpha starts at 1 so the later check
		// shows the crash set it to 0.
		Program.Find ("Obstacle").SendMessage ("OnTriggerEnter", new GameObject ("Rock").AddComponent<Collider> ());
		Assert.False (Shown ("crashImage"));
		Assert.Equal (1, Time.timeScale);
		Play ("train Obstacle");
		Assert.True (Shown ("crashImage"));
		Assert.Equal (0, FadeOutCamera.alpha);
		Assert.True (Shown ("levelFailedPanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void BackKeyPausesAndResumes () {
		Program.Build ("level1");
		Play ("levelDescriptionOK", "Escape");
		Assert.True (Shown ("pauseDialog"));
		Assert.False (Shown ("gamePlayCanvas"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Time.timeScale);
		Play ("Escape");
		Assert.False (Shown ("pauseDialog"));
		Assert.True (Shown ("gamePlayCanvas"));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Time.timeScale);
		// Once the level has failed, Pause no longer opens the dialog.
		Play ("train Obstacle", "Pause");
		Assert.False (Shown ("pauseDialog"));
	}

	[Fact]
	public void LevelScreensLoadTheirScenes () {
		Program.Build ("level1");
		Play ("levelDescriptionOK");
		Assert.False (Shown ("levelDescriptionPanel"));
		Assert.True (Shown ("gamePlayCanvas"));
		Play ("Pause", "Home");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, AudioListener.volume);

		Program.Build ("level1");
		Play ("train Destination", "wait 2", "PlayNextLevel");
		Assert.Equal ("levelSelection", Application.loadedLevelName);
		Assert.Equal (1, AudioListener.volume);

		Program.Build ("level2");
		// Reload builds a fresh Timer, so the clock is back to the full 60 s, shown as "01 00 00".
		Play ("wait 1", "Pause", "Reload");
		Assert.Equal ("level2", Application.loadedLevelName);
		Assert.False (Shown ("pauseDialog"));
		Assert.Equal ("01 00 00", Clock ());
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ModeMenuLoadsTheChosenMode () {
		Program.Build ("modeSelection");
		// Without PassengerModeCompleted, Cargo is locked: the text shows, NextBtn hides, and Next
		// leaves the scene name at modeSelection.
		Play ("Cargo");
		Assert.True (Shown ("ShowText"));
		Assert.False (Shown ("NextBtn"));
		Play ("wait 1");
		Assert.False (Shown ("ShowText"));
		Play ("Next");
		Assert.Equal ("modeSelection", Application.loadedLevelName);

		Play ("Passenger", "Next");
		Assert.Equal ("levelSelection", Application.loadedLevelName);

		// levelSelection builds an empty scene, so modeSelection is built again before each
		// further choice.
		Program.Build ("modeSelection");
		Play ("Practice", "Next");
		Assert.Equal ("practice", Application.loadedLevelName);

		Play ("set PassengerModeCompleted 1");
		Program.Build ("modeSelection");
		Assert.False (Shown ("CargoLock"));
		Play ("Cargo", "Next");
		Assert.Equal ("levelSelection", Application.loadedLevelName);

		Program.Build ("modeSelection");
		Play ("Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
