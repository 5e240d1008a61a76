/*
 * Sets up a play session from choices made in earlier scenes and runs it until the level is failed
 * or finished. Awake reads the stored environment keys, the static CarSelecion.counter and the
 * static levelselection.lvl flags to switch on one environment, one car and the chosen level with
 * its intro camera. Start clears the static fail and complete flags. Update sends play to the
 * "failcomplete" scene once either flag is true, and first marks the active level as done in
 * PlayerPrefs. Trigger hits on tagged colliders set those flags after a delay, and the public
 * methods serve the pause, settings, restart and camera-skip buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class gameplay : MonoBehaviour {
	/// <summary>
	/// Static, so other scripts can read it and it keeps its value across scene loads; Start clears
	/// it each time this scene loads.
	/// </summary>
	public static bool fail;
	public static bool complete;

	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	public GameObject level11;
	public GameObject level12;
	public GameObject level13;
	public GameObject level14;
	public GameObject level15;
	public GameObject level16;
	public GameObject level17;
	public GameObject level18;
	public GameObject level19;
	public GameObject level20;
	public GameObject pausepanel;
	public GameObject magiceffcts;
	public GameObject pausebtn;
	public GameObject stng;
	public GameObject pcar1;
	public GameObject pcar2;
	public GameObject pcar3;
	public GameObject pcar4;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject envo1;
	public GameObject Envo2;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject skipbtn;
	public GameObject rcccam;
	public GameObject panl;
	public GameObject watereffects;

	/// <summary>
	/// Awake sets this to true, and the first of fai or com to run sets it to false, so only one
	/// outcome is reported per play.
	/// </summary>
	private bool adBool = true;

	void Awake () {
		adBool = true;

		// A stored "en1" of 1 picks the first environment and the pcar set, and an "en2" of 1
		// picks the second environment and the car set. If neither key is 1, no environment or car
		// is toggled here.
		if(PlayerPrefs.GetInt("en1") == 1)
		{
			print("abc");
			envo1.SetActive(true);
			Envo2.SetActive(false);
			// A CarSelecion.counter of 0 to 3 picks which of the four cars stays active; any other
			// value leaves all four as they are in the scene.
			if(CarSelecion.counter == 0)
			{
				pcar1.SetActive(true);
				pcar2.SetActive(false);
				pcar3.SetActive(false);
				pcar4.SetActive(false);
				print ("car 1 scene");
			}
			if(CarSelecion.counter == 1)
			{
				pcar2.SetActive(true);
				pcar1.SetActive(false);
				pcar3.SetActive(false);
				pcar4.SetActive(false);
				print ("car 2 scene");
			}
			if(CarSelecion.counter == 2)
			{
				pcar3.SetActive(true);
				pcar1.SetActive(false);
				pcar2.SetActive(false);
				pcar4.SetActive(false);
				print ("car 3 scene");
			}
			if(CarSelecion.counter == 3)
			{
				pcar4.SetActive(true);
				pcar1.SetActive(false);
				pcar2.SetActive(false);
				pcar3.SetActive(false);
				print ("car 3 scene");
			}
		}
		if(PlayerPrefs.GetInt("en2") == 1)
		{
			envo1.SetActive(false);
			Envo2.SetActive(true);
			if(CarSelecion.counter == 0)
			{
				print ("123");
				car1.SetActive(true);
				car2.SetActive(false);
				car3.SetActive(false);
				car4.SetActive(false);
				print ("car 1 scene");
			}
			if(CarSelecion.counter == 1)
			{
				car2.SetActive(true);
				car1.SetActive(false);
				car3.SetActive(false);
				car4.SetActive(false);
				print ("car 2 scene");
			}
			if(CarSelecion.counter == 2)
			{
				car3.SetActive(true);
				car1.SetActive(false);
				car2.SetActive(false);
				car4.SetActive(false);
				print ("car 3 scene");
			}
			if(CarSelecion.counter == 3)
			{
				car4.SetActive(true);
				car1.SetActive(false);
				car2.SetActive(false);
				car3.SetActive(false);
				print ("car 3 scene");
			}
		}

		// Levels 1 to 10 use cam1 and levels 11 to 20 use cam2 as the intro view, and rcccam stays
		// off until skip. Each flag that is true switches its level on; levelselection.Start
		// clears every flag before a new pick.
		if (levelselection.lvl1) 
		{
			cam1.SetActive(true);
			rcccam.SetActive(false);
			level1.SetActive (true);
		}
		if (levelselection.lvl2) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level2.SetActive (true);
		}
		if (levelselection.lvl3) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level3.SetActive (true);
		}
		if (levelselection.lvl4) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level4.SetActive (true);
		}
		if (levelselection.lvl5) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level5.SetActive (true);
		}
		if (levelselection.lvl6) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level6.SetActive (true);
		}
		if (levelselection.lvl7) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level7.SetActive (true);
		}
		if (levelselection.lvl8) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level8.SetActive (true);
		}
		if (levelselection.lvl9) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level9.SetActive (true);
		}
		if (levelselection.lvl10) 
		{
			rcccam.SetActive(false);
			cam1.SetActive(true);
			level10.SetActive (true);
		}
		if (levelselection.lvl11) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level11.SetActive (true);
		}
		if (levelselection.lvl12) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level12.SetActive (true);
		}
		if (levelselection.lvl13) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level13.SetActive (true);
		}
		if (levelselection.lvl14) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level14.SetActive (true);
		}
		if (levelselection.lvl15) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level15.SetActive (true);
		}
		if (levelselection.lvl16) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level16.SetActive (true);
		}
		if (levelselection.lvl17) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level17.SetActive (true);
		}
		if (levelselection.lvl18) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level18.SetActive (true);
		}
		if (levelselection.lvl19) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level19.SetActive (true);
		}
		if (levelselection.lvl20) 
		{
			rcccam.SetActive(false);
			cam2.SetActive(true);
			level20.SetActive (true);
		}
	}

	void Start () {
		ADManager.ShowBanner(1);
		ADManager.HideNativeBanner("Large");
		ADManager.HideNativeBanner("Large2");
		// Statics keep their values across scene loads, so fail and complete must be cleared here,
		// or Update would jump straight back to the result scene. timeScale is reset because pause
		// or setting may have left it near zero before a restart.
		Time.timeScale = 1f;
		fail = false;
		complete = false;
	}

	void Update () {
		// LoadLevel does not leave Update, so the level checks below still run in this frame and
		// record the completion before the scene changes.
		if(fail || complete)
		{
			Application.LoadLevel ("failcomplete");
		}

		// The level whose object is active when complete is set gets its "lN" key set to 1;
		// levelselection reads "l1" to unlock level 2, and so on.
		if(level1.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l1",1);
		}
		if(level2.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l2",1);
		}
		if(level3.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l3",1);
		}
		if(level4.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l4",1);
		}
		if(level5.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l5",1);
		}
		if(level6.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l6",1);
		}
		if(level7.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l7",1);
		}
		if(level8.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l8",1);
		}
		if(level9.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l9",1);
		}
		if(level10.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l10",1);
		}
		if(level11.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l11",1);
		}
		if(level12.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l12",1);
		}
		if(level13.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l13",1);
		}
		if(level14.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l14",1);
		}
		if(level15.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l15",1);
		}
		if(level16.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l16",1);
		}
		if(level17.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l17",1);
		}
		if(level18.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l18",1);
		}
		if(level19.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l19",1);
		}
		if(level20.activeInHierarchy && complete)
		{
			PlayerPrefs.SetInt ("l20",1);
		}

		// "Control" is read every frame. "Button", "Tilt" or "Steering" selects the RCC steering
		// input, and any other value leaves the current settings unchanged.
		if(PlayerPrefs.GetString("Control")=="Button")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}

		if(PlayerPrefs.GetString("Control")=="Tilt")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		}

		if(PlayerPrefs.GetString("Control")=="Steering")
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
		}
	}

	/// <summary>
	/// The tag on the other collider decides the outcome: reaching the finish plays the effect and
	/// calls com after 3 seconds, and water calls fai after 2 seconds. Invoke counts scaled time,
	/// so at the pause scale of 0.001 a 3 second wait would stretch to about 3000 seconds.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "completepoint") 
		{
			magiceffcts.SetActive (true);
			Invoke ("com", 3f);
		}

		if (col.gameObject.tag == "failwater") 
		{
			watereffects.SetActive(true);
			Invoke ("fai", 2f);
		}
	}

	/// <summary>
	/// Whichever runs first wins. With a finish hit at 0 s (com due at 3 s) and a water hit at 0.5
	/// s (fai due at 2.5 s), fai sets fail, and the later com finds adBool false and does nothing.
	/// </summary>
	public void fai()
	{
		if(adBool == true)
		{
			fail = true;
			watereffects.SetActive(true);
			ADManager.ShowNativeBanner_Large(300, 250, 7,"Large");
			ADManager.Paused();
			adBool = false;
		}
	}

	public void com()
	{
		if(adBool == true)
		{
			complete = true;
			ADManager.ShowNativeBanner_Large(300, 250, 7,"Large");
			ADManager.Paused();
			adBool = false;
		}
	}

	public void restart()
	{
		// Reloads the current scene by index, so Awake and Start run again with the same static
		// level and car choices.
		Application.LoadLevel (Application.loadedLevel);
		ADManager.HideNativeBanner("Large");
	}

	public void pause()
	{
		pausepanel.SetActive (true);
		pausebtn.SetActive (false);
		// 0.001 rather than 0, so the game is nearly frozen; resume sets it back to 1.
		Time.timeScale = 0.001f;
		ADManager.Paused();
		ADManager.ShowNativeBanner_Large(300, 300, 7, "Large");
	}

	public void resume()
	{
		ADManager.HideNativeBanner("Large");
		Time.timeScale = 1f;
		pausepanel.SetActive (false);
		pausebtn.SetActive (true);
		print ("abc");
	}

	public void home()
	{
		Application.LoadLevel (0);
	}

	public void setting()
	{
		stng.SetActive (true);
		// Setting also nearly freezes time; end hides the panel and restores normal speed.
		Time.timeScale = 0.001f;
	}

	public void end()
	{
		stng.SetActive (false);
		Time.timeScale = 1f;
	}

	public void skip()
	{
		// Hands the view from the intro camera to rcccam and hides the skip button and panel.
		panl.SetActive (false);
		rcccam.SetActive (true);
		skipbtn.SetActive (false);
		cam1.SetActive (false);
		cam2.SetActive (false);
	}
}
