/*
 * Handles the mode selection screen: each mode button stores its choice under the PlayerPrefs key
 * mode and highlights it, and Next loads the scene for the stored mode. Cargo is locked until
 * PassengerModeCompleted is 1; choosing it before then shows the lock and a message that hides
 * itself one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModesManager : MonoBehaviour {


	public GameObject practiceSelected;
	public GameObject PassengerSelected;
	public GameObject CargoSelected;
	public GameObject CargoLock;
	public GameObject ShowText;
	public GameObject NextBtn;
	public UnityEngine.UI.Button next;



	// Use this for initialization
	void Start () 
	{
		AdsManager.Instance.hideLargeNativeAd();
		AdsManager.Instance.hideBanner();

		if(PlayerPrefs.GetInt("PassengerModeCompleted") == 1)
		{
			CargoLock.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel("MainMenu");
		}
	}

	public void Practice()
	{
		PlayerPrefs.SetString("mode","practice");
		next.interactable = true;
		practiceSelected.SetActive(true);
		PassengerSelected.SetActive(false);
		CargoSelected.SetActive(false);
		NextBtn.SetActive(true);
	}

	public void Passenger()
	{

		PlayerPrefs.SetString("mode","Passenger");
		next.interactable = true;
		practiceSelected.SetActive(false);
		PassengerSelected.SetActive(true);
		CargoSelected.SetActive(false);
		NextBtn.SetActive(true);
		print("Passenger");
	}

	public void Cargo()
	{

		// When locked, the stored mode is left unchanged and the Next button is hidden; the
		// unlocked branch leaves NextBtn as it is, unlike Practice and Passenger, which show it.
		if(PlayerPrefs.GetInt("PassengerModeCompleted") == 1)
		{
			PlayerPrefs.SetString("mode","Cargo");
			next.interactable = true;
			practiceSelected.SetActive(false);
			PassengerSelected.SetActive(false);
			CargoSelected.SetActive(true);
		}
		else
		{
			CargoLock.SetActive(true);
			ShowText.SetActive(true);
			NextBtn.SetActive(false);
			Invoke("ShowtextDisable",1.0f);
		}

	}

	public void Next()
	{
		// Reads the mode saved by the buttons, which may come from an earlier session; Cargo is
		// checked against the unlock flag again, and an empty or unknown mode loads nothing.
		if(PlayerPrefs.GetString("mode") == "practice")
		{
			Application.LoadLevel("practice");
		}
		else if(PlayerPrefs.GetString("mode") == "Passenger")
		{
				Application.LoadLevel("levelSelection");
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showNativeAds ("large");

		}
		else if(PlayerPrefs.GetString("mode") == "Cargo" && PlayerPrefs.GetInt("PassengerModeCompleted") == 1)
		{
				Application.LoadLevel("levelSelection");
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showNativeAds ("large");
		}
	}

	public void Back()
	{
		Application.LoadLevel("MainMenu");
	}

	public void ShowtextDisable()
	{
		ShowText.SetActive(false);
	}
}
