/*
 * Each handler saves its control mode under the PlayerPrefs key Control, hides the control panel
 * and sets Time.timeScale to 1 so game time runs at normal speed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controls : MonoBehaviour {

	public GameObject control;

	// Use this for initialization
	void Start () {
	
	}
	
	public void Button ()
	{
		PlayerPrefs.SetString ("Control","Button");
		control.SetActive (false);
		Time.timeScale=1;
	}

	public void Tilt ()
	{
		PlayerPrefs.SetString ("Control","Tilt");
		control.SetActive (false);
		Time.timeScale=1;
	}

	public void Steering ()
	{
        print(Time.timeScale);
		PlayerPrefs.SetString ("Control","Steering");
		control.SetActive (false);
		Time.timeScale=1;
	}
}
