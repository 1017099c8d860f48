/*
 * When an object tagged train enters this trigger, resets FadeOutCamera.alpha, shows the crash
 * image and fails the level.
 */
using UnityEngine;

public class TrainCrash : MonoBehaviour {

	public GameObject gameManager;
	public GameObject crashImage;

	void Start () {		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "train") {
			FadeOutCamera.alpha = 0;
			crashImage.SetActive (true);
			gameManager.GetComponent<GamePlayManager>().LevelFailed();
		}
	}
}
