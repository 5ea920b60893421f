using UnityEngine;

/// <summary>
/// None of its callbacks has a body, so it adds no behaviour.
/// </summary>
public class ToDo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
