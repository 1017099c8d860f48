/*
 * When a train enters this trigger, schedules level completion two seconds later, first saving
 * PassengerModeCompleted when Level1Select is 5.
 */
using UnityEngine;

public class destinationPoint : MonoBehaviour {

	public GameObject gameManager;

	public GameObject timer;

	bool isTriggered;

	// Use this for initialization
	void Start () {
		isTriggered = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "train") {
			isTriggered = true;
			if (PlayerPrefs.GetInt ("Level1Select") != 5) {
			Invoke ("LevelComplete", 2);
			}
			else if (PlayerPrefs.GetInt ("Level1Select") == 5) {
				PlayerPrefs.SetInt ("PassengerModeCompleted", 1);
				Invoke ("LevelComplete", 2);
			}
		}
	}
	private void LevelComplete()
	{
		// The delayed call completes the level only if the timer still has time left, so running
		// out during the two-second wait prevents completion.
		if (isTriggered == true && timer.GetComponent<Timer>().RemainingTime > 0) {
			gameManager.GetComponent<GamePlayManager> ().LevelComplete ();
		}
	}
}
