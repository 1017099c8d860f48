/*
 * Runs the in-level flow: pausing and resuming from the Escape key or buttons, showing the
 * complete, failed and description panels, unlocking the next level in PlayerPrefs, and loading
 * other scenes. Pause, level complete and level failed freeze play by setting Time.timeScale to 0,
 * and the ad calls are shown or hidden alongside each panel change. AudioListener.volume is muted
 * on pause and level complete and set back to 1 on resume and before scene loads.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	public GameObject gamePlayCanvas;
	public GameObject pauseDialog;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	public GameObject levelDescriptionPanel;

	int levelReward;
	int objectsDropped;

	bool isLevelComplete;
	public bool isLevelFailed;
	bool ispause;
	bool islevelDiscription;

	void Awake()
	{
		// Time.timeScale persists across scene loads and Pause, LevelComplete and LevelFailed
		// leave it at 0, so it is reset to 1 here for the new scene.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
	}

	// Use this for initialization
	void Start () 
	{
		isLevelComplete = false;
		isLevelFailed = false;
		ispause = false;
		islevelDiscription = true;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// The toggle follows ispause rather than timeScale, so Escape on the complete or
			// failed panel (timeScale 0, ispause false) calls Pause, which then does nothing
			// because of its timeScale check.
			if(ispause)
			{
				AdsManager.Instance.hideBanner();
				Resume();
			}
			else if(!ispause)
			{
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showNativeAds ("large");
				AdsManager.Instance.showHeyzapUnity();
			Pause();
			}


		}

	}

	public void Pause()
	{
		// Acts only while time runs at 1, so a repeated call or a call after the level has ended
		// changes nothing.
		if(Time.timeScale == 1)
		{
			gamePlayCanvas.SetActive(false);
			pauseDialog.SetActive (true);
			ispause = true;
			AudioListener.volume = 0;
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds ("large");
			AdsManager.Instance.showHeyzapUnity();
			Time.timeScale = 0;
			print("pause");
		}

	}

	public void Resume()
	{
		Time.timeScale = 1;
		gamePlayCanvas.SetActive(true);
		pauseDialog.SetActive(false);
		ispause = false;
		AudioListener.volume = 1;
		AdsManager.Instance.hideLargeNativeAd();
		AdsManager.Instance.hideBanner();
	}

	public void LevelComplete()
	{
		if (!isLevelComplete) 
		{
			isLevelComplete =  true;

		}

		gamePlayCanvas.SetActive (false);
		levelCompletePanel.SetActive (true);
		AudioListener.volume = 0;
		// Unlocks the next level by writing its key as 1, so level1 through level9 each unlock the
		// one after; any other scene name unlocks nothing.
		if(Application.loadedLevelName == "level1")
		{
			PlayerPrefs.SetInt("level2",1);
		}
		else if(Application.loadedLevelName == "level2")
		{
			PlayerPrefs.SetInt("level3",1);
		}
		else if(Application.loadedLevelName == "level3")
		{
			PlayerPrefs.SetInt("level4",1);
		}
		else if(Application.loadedLevelName == "level4")
		{
			PlayerPrefs.SetInt("level5",1);
		}
		else if(Application.loadedLevelName == "level5")
		{
			PlayerPrefs.SetInt("level6",1);
		}
		else if(Application.loadedLevelName == "level6")
		{
			PlayerPrefs.SetInt("level7",1);
		}
		else if(Application.loadedLevelName == "level7")
		{
			PlayerPrefs.SetInt("level8",1);
		}
		else if(Application.loadedLevelName == "level8")
		{
			PlayerPrefs.SetInt("level9",1);
		}
		else if(Application.loadedLevelName == "level9")
		{
			PlayerPrefs.SetInt("level10",1);
		}

		AdsManager.Instance.showBanner();
		AdsManager.Instance.showNativeAds ("large");
		AdsManager.Instance.showHeyzapUnity();
		Time.timeScale = 0;
	}

	public void LevelFailed()
	{
		gamePlayCanvas.SetActive (false);
		levelFailedPanel.SetActive (true);
		// The flag keeps the ads from being shown again if LevelFailed runs more than once, while
		// the panel and the freeze are applied on every call.
		if(!isLevelFailed)
		{
			isLevelFailed = true;
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showNativeAds ("large");
			AdsManager.Instance.showHeyzapUnity();
		}
		Time.timeScale = 0;
	}

	public void Home()
	{
		AudioListener.volume = 1;
		Application.LoadLevel("MainMenu");

	}

	public void Reload()
	{
		AudioListener.volume = 1;
		// Reloading the current scene index restarts the level, and Awake in the reloaded scene
		// sets timeScale back to 1.
		Application.LoadLevel (Application.loadedLevel);
		AdsManager.Instance.hideLargeNativeAd();
		AdsManager.Instance.hideBanner();
	}

	public void PlayNextLevel()
	{
		AudioListener.volume = 1;
		Application.LoadLevel("levelSelection");
	}

	public void levelDescriptionOK()
	{
		// Dismisses the level description panel and lets play run.
		Time.timeScale = 1;
		gamePlayCanvas.SetActive(true);
		levelDescriptionPanel.SetActive(false);
		islevelDiscription = false;
	}
	
}
