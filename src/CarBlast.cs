/*
 * When an object tagged train enters this trigger, shows the blast effect, hides this object and
 * one second later reports the level as failed to GamePlayManager.
 */
using UnityEngine;

public class CarBlast : MonoBehaviour {

	public GameObject gameManager;
	public GameObject BlastEffect;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "train")
		{
			BlastEffect.SetActive(true);
			this.gameObject.SetActive(false);
			Invoke ("levelFailed",1.0f);
		}
	}


	void levelFailed()
	{
		gameManager.GetComponent<GamePlayManager>().LevelFailed();
	}
}
