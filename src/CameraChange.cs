/*
 * Cycles the scene through five camera views, one per ChangeCamera call, by switching camera
 * objects and the train interior on and off, with cameraChangeCount recording which view is
 * current.
 */
using UnityEngine;
using System.Timers;
public class CameraChange : MonoBehaviour {

	public GameObject TopCamera;
	public GameObject LeftCamera; 
	public GameObject RightCamera;
	public GameObject InnerCamera;
	public GameObject trainInterior;
	public GameObject frontcam;

	public int cameraChangeCount;

	// Use this for initialization
	void Start () {
		cameraChangeCount = 0;
	}
		
	
	// Update is called once per frame
	void Update () {

	}

	public void ChangeCamera()
	{
		cameraChangeCount++;

		// Wraps the count back to 1 after 5, so calls from the starting 0 run 1,2,3,4,5,1,2 and so
		// on, and each case switches off the view the previous case switched on.
		if (cameraChangeCount > 5 )
		{
			cameraChangeCount = 1;
		}

		switch(cameraChangeCount)
		{
		case 1:
			frontcam.SetActive (false);
			LeftCamera.SetActive (true);
			TopCamera.SetActive (false);	
			break;
		case 2:
			LeftCamera.SetActive(false);
			RightCamera.SetActive(true);
			TopCamera.SetActive (false);
			break;
		// The interior view also needs the trainInterior model shown; case 4 hides both again.
		case 3:
			RightCamera.SetActive (false);
			InnerCamera.SetActive (true);
			trainInterior.SetActive (true);
			TopCamera.SetActive (false);
			print ("interior");
			break;
		case 4:
			InnerCamera.SetActive (false);
			trainInterior.SetActive(false);
			TopCamera.SetActive (true);
			break;
		case 5:
			TopCamera.SetActive (false);
			frontcam.SetActive (true);
			break;
		}
	}
}
