/*
 * Result screen. Start shows the fail and/or complete panel from the static flags on gameplay and
 * sets normal time. next and restart both load build index 2, and home loads index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class failcomplete : MonoBehaviour {


	public GameObject complete, fail;
	private bool once;

	void Start ()
	{ 

		ADManager.ShowBanner (1);

		once = true;
		Time.timeScale = 1;


		if (gameplay.fail) {
			fail.SetActive (true);
		}
		if (gameplay.complete) {
			complete.SetActive (true);
		}

	}

	void Update ()
	{

		// Runs the ad calls on the first frame only.
		if (once == true) {

			ADManager.Paused ();
			ADManager.ShowNativeBanner_Large (300, 300, 7, "Large");



            once = false;
				}	

    }

	public void next ()
	{
		Application.LoadLevel (2);

	}
	public void restart ()
	{

		Application.LoadLevel (2);
	}
	public void home ()
	{
		
		Application.LoadLevel (0);
	}

}
