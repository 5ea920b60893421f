using UnityEngine;

public class SurroundClouds : MonoBehaviour {

	GameObject theGod;

	// Use this for initialization
	void Start () {
		theGod = GameObject.Find("God");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows God on X and Z only, keeping its own height.
		this.transform.position = new Vector3(theGod.transform.position.x, this.transform.position.y, theGod.transform.position.z);
	}
}
