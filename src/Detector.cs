using UnityEngine;

public class Detector : MonoBehaviour {



	private BoxCollider collider;
	// Use this for initialization
	void Start () {
	
		collider = gameObject.AddComponent("BoxCollider") as BoxCollider;
		collider.isTrigger = true;



	}
	
	// Update is called once per frame
	void Update () {
	

	}



	void OnTriggerEnter(Collider other) 
	{
	
		Debug.Log("collision " + other.gameObject.name);
	}
}
