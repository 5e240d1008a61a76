using UnityEngine;
using UnityEngine.SceneManagement;

public class carhit : MonoBehaviour {

	public static bool fail,complete;


	// Use this for initialization
	void Start () {
	
		// Statics outlive scene loads; a leftover true would jump straight to results.
		fail = false;
		complete = false;

	}
	
	// Update is called once per frame
	void Update () 
	{

		if (fail || complete) 
		{
			Application.LoadLevel ("failcomplete");
		}

	}
}
