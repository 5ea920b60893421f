/*
 * Ends the level when the wagon touches anything outside a fixed list of object names. Pause and
 * Resume freeze the wagon's rigidbody and set it moving again with its saved velocities.
 */
using UnityEngine;

public class Wagon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private Vector3 savedVelocity;
	private Vector3 savedAngularVelocity;

	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision) 
    {
    	// Names are matched exactly; any object not in this list fails the level at the first
    	// contact point.
    	if(collision.gameObject.name != "Pine_trunks" && 
    		collision.gameObject.name != "Barrel" && 
    		collision.gameObject.name != "Crate" &&
    		collision.gameObject.name != "Floor" && 
    		collision.gameObject.name != "Hay-bale" &&
    		collision.gameObject.name != "Flat Stones" &&
    		collision.gameObject.name != "GhostTractor+Wagon" &&
    		collision.gameObject.name != "GhostTractor+Wagon+Pine" &&
    		collision.gameObject.name != "GhostTractor+Wagon+Barrel" &&
    		collision.gameObject.name != "GhostTractor+Wagon+Create" &&
    		collision.gameObject.name != "GhostTractor+Wagon+Hay")
    	{
    	 	Debug.Log("collision.gameObject.name " + collision.gameObject.name);
			LevelCore.ShowFailedLevel(collision.contacts[0].point);
		}
   	}

   	void OnTriggerEnter(Collider other) 
    {
    	if(other.gameObject.name != "Pine_trunks" && 
    		other.gameObject.name != "Barrel" && 
    		other.gameObject.name != "Crate" &&
    		other.gameObject.name != "Floor" && 
    		other.gameObject.name != "Hay-bale" &&
    		other.gameObject.name != "Flat Stones" &&
    		other.gameObject.name != "GhostTractor+Wagon" &&
    		other.gameObject.name != "GhostTractor+Wagon+Pine" &&
    		other.gameObject.name != "GhostTractor+Wagon+Barrel" &&
    		other.gameObject.name != "GhostTractor+Wagon+Create" &&
    		other.gameObject.name != "GhostTractor+Wagon+Hay")
    	{
    		Debug.Log("other.gameObject.name " + other.gameObject.name);
    		// A trigger gives no contact point, so Vector3.zero is passed instead.
    		LevelCore.ShowFailedLevel(Vector3.zero);
		}
   	
   	}

    public void Pause()
    {
        // Velocities are saved before the body goes kinematic, since a kinematic body no longer
        // moves under physics.
        savedVelocity = rigidbody.velocity;
        savedAngularVelocity = rigidbody.angularVelocity;
        rigidbody.isKinematic = true;
    }

    public void Resume()
    {
        rigidbody.isKinematic = false;
        // VelocityChange adds the saved velocities at once, ignoring the body's mass.
        rigidbody.AddForce(savedVelocity, ForceMode.VelocityChange);
        rigidbody.AddTorque(savedAngularVelocity, ForceMode.VelocityChange);
    }
}
