/*
 * Shows which of 20 levels are open and starts the gameplay scene for the one picked. Start clears
 * every static lvl flag, then hides lock N+1 when PlayerPrefs "lN" is 1, a key that gameplay
 * writes when level N is finished; level 1 has no lock. A level button sets its static flag, shows
 * the loading panel and schedules load after 4 seconds. Its once flag makes the next Update show
 * ads a single time. gameplay.Awake then reads the flag set here to choose the level.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {
	public GameObject loading;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
	public GameObject lock11;
	public GameObject lock12;
	public GameObject lock13;
	public GameObject lock14;
	public GameObject lock15;
	public GameObject lock16;
	public GameObject lock17;
	public GameObject lock18;
	public GameObject lock19;
	public GameObject lock20;

	/// <summary>
	/// Static so the choice survives the load into the gameplay scene, where gameplay.Awake reads
	/// it.
	/// </summary>
	public static bool lvl1;
	public static bool lvl2;
	public static bool lvl3;
	public static bool lvl4;
	public static bool lvl5;
	public static bool lvl6;
	public static bool lvl7;
	public static bool lvl8;
	public static bool lvl9;
	public static bool lvl10;
	public static bool lvl11;
	public static bool lvl12;
	public static bool lvl13;
	public static bool lvl14;
	public static bool lvl15;
	public static bool lvl16;
	public static bool lvl17;
	public static bool lvl18;
	public static bool lvl19;
	public static bool lvl20;

	/// <summary>
	/// Set by each level button and cleared by the first Update after it, so the ads in Update run
	/// once per click.
	/// </summary>
	bool once;
	// Use this for initialization
	void Start () {
		ADManager.ShowNativeBanner_Large(300, 280, 7,"Large");
		ADManager.HideNativeBanner("Large2");
		once = false;
		// Clearing every flag stops a pick from an earlier visit from also switching on its level
		// in gameplay.
		lvl1 = false;
		lvl2 = false;
		lvl3 = false;
		lvl4 = false;
		lvl5 = false;
		lvl6 = false;
		lvl7 = false;
		lvl8 = false;
		lvl9 = false;
		lvl10 = false;
		lvl11 = false;
		lvl12 = false;
		lvl13 = false;
		lvl14 = false;
		lvl15 = false;
		lvl16 = false;
		lvl17 = false;
		lvl18 = false;
		lvl19 = false;
		lvl20 = false;
		loading.SetActive (false);
		Time.timeScale = 1f;

		// Level N+1 opens once level N is recorded as done. A missing key reads as 0, so on first
		// run every lock shows. For example, an "l5" of 1 hides lock6 and opens level 6.
		if(PlayerPrefs.GetInt("l1") == 1)
		{
			lock2.SetActive(false);
		}
		else
		{
			lock2.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l2") == 1)
		{
			lock3.SetActive(false);
		}
		else
		{
			lock3.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l3") == 1)
		{
			lock4.SetActive(false);
		}
		else
		{
			lock4.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l4") == 1)
		{
			lock5.SetActive(false);
		}
		else
		{
			lock5.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l5") == 1)
		{
			lock6.SetActive(false);
		}
		else
		{
			lock6.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l6") == 1)
		{
			lock7.SetActive(false);
		}
		else
		{
			lock7.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l7") == 1)
		{
			lock8.SetActive(false);
		}
		else
		{
			lock8.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l8") == 1)
		{
			lock9.SetActive(false);
		}
		else
		{
			lock9.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l9") == 1)
		{
			lock10.SetActive(false);
		}
		else
		{
			lock10.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l10") == 1)
		{
			lock11.SetActive(false);
		}
		else
		{
			lock11.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l11") == 1)
		{
			lock12.SetActive(false);
		}
		else
		{
			lock12.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l12") == 1)
		{
			lock13.SetActive(false);
		}
		else
		{
			lock13.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l13") == 1)
		{
			lock14.SetActive(false);
		}
		else
		{
			lock14.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l14") == 1)
		{
			lock15.SetActive(false);
		}
		else
		{
			lock15.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l15") == 1)
		{
			lock16.SetActive(false);
		}
		else
		{
			lock16.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l16") == 1)
		{
			lock17.SetActive(false);
		}
		else
		{
			lock17.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l17") == 1)
		{
			lock18.SetActive(false);
		}
		else
		{
			lock18.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l18") == 1)
		{
			lock19.SetActive(false);
		}
		else
		{
			lock19.SetActive(true);
		}

		if(PlayerPrefs.GetInt("l19") == 1)
		{
			lock20.SetActive(false);
		}
		else
		{
			lock20.SetActive(true);
		}
	}

	void Update(){
		
		// Runs only on the frame after a level button, since the flag is cleared at once.
		if(once)
		{
			ADManager.ShowInterstitial();
			ADManager.ShowNativeBanner_Large(300, 280, 7,"Large");
			ADManager.ShowNativeBanner_Large2(300, 280, 9, "Large2");
			once = false;
		}
	}

	/// <summary>
	/// Called by Invoke 4 seconds after a level button, which leaves the loading panel and ads time
	/// to show.
	/// </summary>
	public void load()
	{
		Application.LoadLevel ("gameplay");
	}

	public void level1()
	{	
		// Only levels 1 and 11 write the environment keys: level 1 picks the first environment and
		// level 11 the second. Levels 2 to 10 and 12 to 20 use whichever pair was stored last. If
		// neither was ever written, gameplay switches on no environment.
		PlayerPrefs.SetInt ("en1", 1);
		PlayerPrefs.SetInt ("en2", 0);
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl1 = true;
	}
	public void level2()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl2 = true;

	}
	public void level3()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl3 = true;

	}
	public void level4()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl4 = true;

	}
	public void level5()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl5 = true;

	}
	public void level6()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl6 = true;

	}
	public void level7()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl7 = true;

	}
	public void level8()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl8 = true;

	}
	public void level9()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl9 = true;

	}
	public void level10()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl10 = true;

	}
	public void level11()
	{
		PlayerPrefs.SetInt ("en1", 0);
		PlayerPrefs.SetInt ("en2", 1);
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl11 = true;

	}
	public void level12()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl12 = true;

	}
	public void level13()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl13 = true;

	}
	public void level14()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl14 = true;

	}
	public void level15()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl15 = true;

	}
	public void level16()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl16 = true;

	}
	public void level17()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl17 = true;

	}
	public void level18()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl18 = true;

	}
	public void level19()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl19 = true;

	}
	public void level20()
	{
		
		once = true;
		loading.SetActive (true);
		Invoke ("load", 4f);
		lvl20 = true;

	}

	public void back()
	{
		// Lets ADManager handle the back press, then returns to the scene at build index 1.
		ADManager.BackPress ();
		Application.LoadLevel (1);
	}
}
