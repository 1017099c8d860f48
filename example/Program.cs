// The start: does the engine's part and no more. Builds a scene as the game's scenes wire the
// scripts, then plays the lines typed on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program.Show - The constructor adds the object to Engine.objects, so it joins the current scene;
/// shown sets its starting active state.
/// </summary>
public static class Program {

	static GameObject Show (string name, bool shown) {
		GameObject o = new GameObject (name);
		o.SetActive (shown);
		return o;
	}

	static Text Label (string name) {
		return Show (name, true).AddComponent<Text> ();
	}

	/// <summary>
	/// Throws if no object has the name, so a wrong name fails loudly; with duplicate names the
	/// earliest one made wins.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.First (o => o.name == name);
	}

	public static void Build (string scene) {
		// LoadLevel empties the object and Invoke lists and raises isLoadingLevel; lowering it
		// here keeps Play from building the same scene a second time.
		Application.LoadLevel (scene);
		Application.isLoadingLevel = false;
		if (scene == "modeSelection") {
			ModesManager modes = Show ("ModesMenu", true).AddComponent<ModesManager> ();
			modes.practiceSelected = Show ("practiceSelected", false);
			modes.PassengerSelected = Show ("PassengerSelected", false);
			modes.CargoSelected = Show ("CargoSelected", false);
			modes.ShowText = Show ("ShowText", false);
			modes.CargoLock = Show ("CargoLock", true);
			modes.NextBtn = Show ("NextBtn", true);
			modes.next = modes.NextBtn.AddComponent<Button> ();
		} else if (scene != "MainMenu" && scene != "levelSelection") {
			GameObject gameManager = Show ("GameManager", true);
			GamePlayManager manager = gameManager.AddComponent<GamePlayManager> ();
			manager.gamePlayCanvas = Show ("gamePlayCanvas", false);
			manager.pauseDialog = Show ("pauseDialog", false);
			manager.levelCompletePanel = Show ("levelCompletePanel", false);
			manager.levelFailedPanel = Show ("levelFailedPanel", false);
			manager.levelDescriptionPanel = Show ("levelDescriptionPanel", true);
			Timer timer = Show ("Timer", true).AddComponent<Timer> ();
			timer.gameTime = 60;
			timer.mins = Label ("mins");
			timer.secs = Label ("secs");
			timer.MilliSecs = Label ("MilliSecs");
			timer.gameManager = gameManager;
			destinationPoint destination = Show ("Destination", true).AddComponent<destinationPoint> ();
			destination.gameManager = gameManager;
			destination.timer = timer.gameObject;
			CarBlast car = Show ("Car", true).AddComponent<CarBlast> ();
			car.gameManager = gameManager;
			car.BlastEffect = Show ("BlastEffect", false);
			TrainCrash obstacle = Show ("Obstacle", true).AddComponent<TrainCrash> ();
			obstacle.gameManager = gameManager;
			obstacle.crashImage = Show ("crashImage", false);
			// The one collider tagged train; the train command in Play passes it to
			// OnTriggerEnter.
			Show ("Train", true).AddComponent<Collider> ().gameObject.tag = "train";
			CameraChange cameras = Show ("Cameras", true).AddComponent<CameraChange> ();
			cameras.frontcam = Show ("frontcam", true);
			cameras.LeftCamera = Show ("LeftCamera", false);
			cameras.RightCamera = Show ("RightCamera", false);
			cameras.InnerCamera = Show ("InnerCamera", false);
			cameras.trainInterior = Show ("trainInterior", false);
			cameras.TopCamera = Show ("TopCamera", false);
		}
		// A zero-length frame runs Awake, Start and Update on shown objects without moving the
		// clock; hidden objects start only when first shown in a later frame.
		Engine.Step (0);
	}

	public static void Play (string line) {
		string[] words = line.Split (' ');
		// Rounds to whole 0.02 s frames: wait 1.98 runs 99, wait 15.5 runs 775. Each frame is
		// scaled by timeScale, so a paused game still runs Update but its clock stands still.
		if (words[0] == "wait") {
			for (int i = (int)Math.Round (double.Parse (words[1]) / 0.02); i > 0; i--)
				Engine.Step (0.02f);
		} else if (words[0] == "Escape") {
			Input.Press (KeyCode.Escape);
			Engine.Step (0.02f);
		} else if (words[0] == "train") {
			Find (words[1]).SendMessage ("OnTriggerEnter", Find ("Train").GetComponent<Collider> ());
		} else if (words[0] == "set") {
			PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
		} else {
			// Sends to every object, hidden ones too; the copy survives a handler that loads a
			// level and clears the list, and the old objects still get the message.
			foreach (GameObject o in Engine.objects.ToArray ())
				o.SendMessage (words[0]);
		}
		// Rebuilds the scene a handler asked for with LoadLevel.
		if (Application.isLoadingLevel)
			Build (Application.loadedLevelName);
	}

	static void Main (string[] args) {
		Build (args.Length > 0 ? args[0] : "level1");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line == "")
				continue;
			Play (line);
			// Prints the scene, timeScale, volume, the clock when a Timer exists, and the names of
			// shown objects.
			Timer timer = Engine.objects.Select (o => o.GetComponent<Timer> ()).FirstOrDefault (t => t != null);
			Console.WriteLine (Application.loadedLevelName + " timeScale " + Time.timeScale + " volume " + AudioListener.volume
				+ (timer == null ? "" : " timer " + timer.mins.text + ":" + timer.secs.text + ":" + timer.MilliSecs.text)
				+ " shown: " + string.Join (" ", Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
		}
	}
}
