using UnityEngine;

public class Turbo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) 
	{
		Debug.Log("other.gameObject.name " + other.gameObject.name);
		// Only an exact name match triggers the turbo.
		if(other.gameObject.name == "boat-simple")
		{
			LevelCore.Turbo();
		}
	}
}
