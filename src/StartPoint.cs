using UnityEngine;

public class StartPoint : MonoBehaviour {

	public GameObject car; 

	// Use this for initialization
	void Start () {
		// Moves the car to this marker's X and Z but keeps the car's own height.
		car.transform.position = new Vector3(this.transform.position.x, car.transform.position.y, this.transform.position.z);
		// Adds the marker's yaw to the car's current rotation.
		car.transform.Rotate(new Vector3(0, 1, 0), this.transform.eulerAngles.y);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
