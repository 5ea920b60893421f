/*
 * Detects the finish: when a collider named MetaPoint enters this trigger it asks LevelCore to
 * show the end screen; plain collisions are only logged.
 */
using UnityEngine;

public class MetaPoint : MonoBehaviour {

	public GameObject car;
	public float distance;
	private int delay = 0;
	public int delayTarget = 20;
	
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
	}
	
	void OnCollisionEnter(Collision collision){
		Debug.Log("collision " + collision.collider.name + "  " + name);
	}
	
	void OnTriggerEnter(Collider other) {
		//cielova ciara
		if(other.gameObject.name == "MetaPoint"){
			LevelCore.ShowEndLevel();
		}
	}
}
