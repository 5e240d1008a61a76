using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void restart ()
	{
		// Reloads the current scene by index; static counters and flags keep their values.
		Application.LoadLevel (Application.loadedLevel);
	}
}
