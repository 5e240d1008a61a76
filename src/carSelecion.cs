/*
 * Lets the player browse four cars, one visible at a time, using a static counter kept in 0 to 3
 * that survives scene loads. CounterLeft and CounterRight only play a click and move the counter.
 * Update turns that value into visibility every frame, hiding btn2 at the first car and btn1 at
 * the last. Escape plays the click and loads the scene named Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelecion : MonoBehaviour {


	public static int counter=0;
	public AudioClip click;
	private GameObject audioSource;
	public GameObject car1;
	public GameObject car3;
	public GameObject car2;
	public GameObject car4;
	public GameObject btn1;
	public GameObject btn2;



	// Use this for initialization
	void Start ()
    {
		ADManager.HideNativeBanner ("Large");
		ADManager.HideNativeBanner ("Large2");
        // Looked up by name once. The click in CounterLeft, CounterRight and the Escape handler
        // needs an object named Click with an AudioSource.
        audioSource = GameObject.Find("Click");



        if (counter==0)
        {

			car1.SetActive (true);
            car2.SetActive(false);
            car3.SetActive(false);
			car4.SetActive (false);
        }




    }
	
	// Update is called once per frame
	void Update ()
    {
        if (counter == 0)
        {
			btn2.SetActive (false);
			btn1.SetActive (true);
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive (false);

        }

        if (counter == 1)
        {
			btn2.SetActive (true);
			btn1.SetActive (true);
			car2.SetActive(true);
			car1.SetActive(false);
			car3.SetActive(false);
			car4.SetActive (false);
        }

        if (counter == 2)
        {
			btn2.SetActive (true);
			btn1.SetActive (true);
			car3.SetActive(true);
			car1.SetActive(false);
			car2.SetActive(false);
			car4.SetActive (false);
        }

        if (counter == 3)
        {
			btn2.SetActive (true);
			btn1.SetActive (false);
			car4.SetActive(true);
			car3.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);

        }



		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			audioSource.GetComponent<AudioSource>().PlayOneShot(click);
			Application.LoadLevel ("Menu");
		}

	}

	public void CounterLeft()
	{
		// The click plays even when the counter is already at 0 and does not move.
		audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		if (counter>0)
        {
            counter--;
        }

    }


    public void CounterRight()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        if (counter < 3)
        {
            counter++;
        }

    }

    public void play ()
	{
		Application.LoadLevel (2);
	}

	public void back ()
	{
	    ADManager.BackPress ();
		Application.LoadLevel (0);

	}

}
