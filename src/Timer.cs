/*
 * Counts down from gameTime, starting when Start runs, and after each frame's updates writes
 * minutes, seconds and hundredths into three Text fields. Once time reaches zero, it fails the
 * level through GamePlayManager unless the completion panel is already showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private float elapsed;		
	private float startTime;			
	public float gameTime;
    public float RemainingTime;
	public Text mins;
	public Text secs;
	public Text MilliSecs;

    public GameObject CanvasTimer;
    public GameObject gameManager;

	void Start() {
		startTime = Time.time;
	}

	void LateUpdate () {
			elapsed = Time.time - startTime;

			RemainingTime = gameTime - elapsed;

			// Clamping keeps the display and later checks from going negative.
			if (RemainingTime < 0) {
				RemainingTime = 0;
			}

			int minutes = Mathf.FloorToInt(RemainingTime / 60);

			int seconds = Mathf.FloorToInt(RemainingTime - minutes * 60);
			// For 75.37 remaining: minutes 1, seconds 15, hundredths 7537 - 1500 = 6037, and the
			// modulo below shows 37.
			int hundredths = Mathf.FloorToInt(RemainingTime * 100);
			hundredths = hundredths - (seconds * 100);

	
			mins.text = string.Format("{00:00}", minutes);
			secs.text = string.Format("{00:00}", seconds);
			MilliSecs.text = string.Format("{00:00}", hundredths % 100);

			// This is rechecked every frame while time stays at zero.
			if (RemainingTime <= 0) {
			if(gameManager.GetComponent<GamePlayManager>().levelCompletePanel.activeInHierarchy == true){
				gameManager.GetComponent<GamePlayManager>().levelFailedPanel.SetActive(false);
			}else if(gameManager.GetComponent<GamePlayManager>().levelCompletePanel.activeInHierarchy == false){
					gameManager.GetComponent<GamePlayManager>().LevelFailed();
				}
			}
	}
}
