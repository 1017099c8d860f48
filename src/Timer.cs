using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private float elapsed;		
	private float t;			
	public float gameTime;
    public float RemainingTime;
	public Text mins;
	public Text secs;
	public Text MilliSecs;

    public GameObject CanvasTimer;
    public GameObject gameManager;

	void Start() {
		t = Time.time;
	}

	void LateUpdate () {
			elapsed = Time.time - t;

			RemainingTime = gameTime - elapsed;

			// Clamp so the display never shows negative time.
			if (RemainingTime < 0) {
				RemainingTime = 0;
			}

			int mins1 = Mathf.FloorToInt(RemainingTime / 60);

			int secs1 = Mathf.FloorToInt(RemainingTime - mins1 * 60);
			// Example: 75.37 s gives 1 min, 15 s and 7537 - 1500 = 6037; the % 100 below leaves
			// 37.
			int milliSecs1 = Mathf.FloorToInt(RemainingTime * 100);
			milliSecs1 = milliSecs1 - (secs1 * 100);

	
			mins.text = string.Format("{00:00}", mins1);
			secs.text = string.Format("{00:00}", secs1);
			MilliSecs.text = string.Format("{00:00}", milliSecs1 % 100);

			// Checked every frame once time is out; the level fails only if it is not already won.
			if (RemainingTime <= 0) {
			if(gameManager.GetComponent<GamePlayManager>().levelCompletePanel.activeInHierarchy == true){
				gameManager.GetComponent<GamePlayManager>().levelFailedPanel.SetActive(false);
			}else if(gameManager.GetComponent<GamePlayManager>().levelCompletePanel.activeInHierarchy == false){
					gameManager.GetComponent<GamePlayManager>().LevelFailed();
				}
			}
	}
}
