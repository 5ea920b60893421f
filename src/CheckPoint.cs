using UnityEngine;

public class CheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Renderer renderer = GetComponent<Renderer>();
		renderer.enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
	

	}
	
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name == "boat-simple")
		{

			LevelCore.SetCheckPoint(gameObject.transform.position, gameObject.transform.eulerAngles);
		}
	}
	
}
