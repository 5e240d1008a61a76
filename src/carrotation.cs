using UnityEngine;

public class carrotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns -2 degrees about Z per frame, so spin speed depends on frame rate.
		this.transform.Rotate (0, 0 * Time.deltaTime, -2);
	}
}
