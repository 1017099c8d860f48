using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so the tests must not run in parallel.
public class GameTests {

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Engine.time = 0;
		AudioListener.volume = 1;
	}

	static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Play (line);
	}

	static GameObject Find (string name) {
		return Engine.objects.First (o => o.name == name);
	}

	static bool Shown (string name) {
		return Find (name).activeInHierarchy;
	}

	[Fact]
	public void ChangeCameraCyclesTheViews () {
		Program.Build ("level1");
		string[] views = { "frontcam", "LeftCamera", "RightCamera", "InnerCamera", "TopCamera", "frontcam", "LeftCamera" };
		foreach (string view in views) {
			Assert.Equal (new[] { view }, views.Distinct ().Where (Shown));
			Assert.Equal (view == "InnerCamera", Shown ("trainInterior"));
			Play ("ChangeCamera");
		}
	}
}
