/*
 * Runs the start menu. Start launches the Loading coroutine, which shows an interstitial and then
 * reveals the menu. The buttons go to car selection, open store pages, or quit after a
 * confirmation panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class mainmenu : MonoBehaviour {
	public GameObject loading;
	public GameObject menupanel;
	public GameObject exitpanel;

	void Start () {
		StartCoroutine ("Loading");
	}

	void Update () {
		// Spins this object at 40 degrees per second about x and z.
		transform.Rotate (40 * Time.deltaTime, 0, 40 * Time.deltaTime);
	}

	public void play()
	{
		Application.LoadLevel ("carselction");
	}

	public void exit()
	{
		ADManager.Paused ();
		exitpanel.SetActive (true);
		menupanel.SetActive(false);
		loading.SetActive(false);
	}

	public void yes()
	{
		Application.Quit ();
	}

	public void no()
	{
		loading.SetActive(false);
		exitpanel.SetActive(false);
		menupanel.SetActive(true);
	}

	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}

	IEnumerator Loading()
	{
		// Realtime waits ignore timeScale, so the menu appears 9 seconds after Start even if time
		// was slowed.
		yield return new WaitForSecondsRealtime(3);

		ADManager.ShowInterstitial ();

		yield return new WaitForSecondsRealtime(6);
		loading.SetActive(false);
		menupanel.SetActive(true);

		ADManager.ShowNativeBanner_Large(300, 300, 7, "Large");
		ADManager.HideNativeBanner("Large2");
	}
	
	public void rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carstunts.simulator");
	}
}
