/*
 * Fails the level when this cargo body meets anything outside a list of allowed names, through a
 * collision, reported at the first contact point, or through a trigger, reported at the world
 * origin. Pause and Resume freeze and restore its physics the same way as the vehicle's.
 */
using UnityEngine;

public class Cargo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision) 
	{
		
		// This list allows "Cargo" and "Caravan" but, unlike the vehicle's list, not "Floor", so
		// touching an object named Floor fails the level; no kinematic check is made.
		if (collision.gameObject.name != "Pine_trunks" && collision.gameObject.name != "Cargo" && 
			collision.gameObject.name != "Barrel" && collision.gameObject.name != "Crate" && collision.gameObject.name != "Caravan" &&
			collision.gameObject.name != "Hay-bale" && collision.gameObject.name != "Flat Stones" &&
			collision.gameObject.name != "GhostTractor+Wagon" && collision.gameObject.name != "GhostTractor+Wagon+Pine" &&
			collision.gameObject.name != "GhostTractor+Wagon+Barrel" && collision.gameObject.name != "GhostTractor+Wagon+Create" &&
			collision.gameObject.name != "GhostTractor+Wagon+Hay" )
		{
			Debug.Log("collision.gameObject.name " + collision.gameObject.name);

			LevelCore.ShowFailedLevel(collision.contacts[0].point);



		}
	}
	
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name != "Pine_trunks" && other.gameObject.name != "Cargo" && 
			other.gameObject.name != "Barrel" && other.gameObject.name != "Crate" && other.gameObject.name != "Caravan" &&
			other.gameObject.name != "Hay-bale" && other.gameObject.name != "Flat Stones" &&
			other.gameObject.name != "GhostTractor+Wagon" && other.gameObject.name != "GhostTractor+Wagon+Pine" &&
			other.gameObject.name != "GhostTractor+Wagon+Barrel" && other.gameObject.name != "GhostTractor+Wagon+Create" &&
			other.gameObject.name != "GhostTractor+Wagon+Hay" )
		{
			Debug.Log("other.gameObject.name " + other.gameObject.name);
			LevelCore.ShowFailedLevel(Vector3.zero);
			
		}
		
	}

	private Vector3 savedVelocity;
	private Vector3 savedAngularVelocity;
	
	/// <summary>
	/// Resume re-adds these saved velocities as instant changes, so calling it without a prior
	/// Pause adds nothing.
	/// </summary>
	public void Pause()
	{
		savedVelocity = rigidbody.velocity;
		savedAngularVelocity = rigidbody.angularVelocity;
		
		rigidbody.isKinematic = true;
		
	}
	
	public void Resume()
	{
		rigidbody.isKinematic = false;
		
		rigidbody.AddForce(savedVelocity, ForceMode.VelocityChange);
		rigidbody.AddTorque(savedAngularVelocity, ForceMode.VelocityChange);
		
	}
	
	
}
