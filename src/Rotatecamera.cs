using UnityEngine;

public class Rotatecamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about Y at 10 degrees per second, independent of frame rate.
		transform.Rotate(0, -10 * Time.deltaTime, 0);
	}
}
