/*
 * Drives a wheel-collider vehicle from touch zones, keyboard axes or HUD wheel and pedals, turning
 * throttle and steering into front-wheel motor, brake and steer values every Update. FixedUpdate
 * lowers EngineTorque toward 200, and while it stays above 200 Update applies full torque whatever
 * the throttle, so InitTurbo acts as a short boost. Touching an object whose name is not on a
 * fixed list fails the level unless the body is kinematic, which Pause sets until Resume. Start
 * rearranges child models and registers the starting pose as the first checkpoint.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public WheelCollider FrontLeftWheel; 
	public WheelCollider FrontRightWheel; 

	public float EngineTorque = 600.0F; 
	public float MaxEngineRPM = 3000.0F; 
	public float MinEngineRPM = 1000.0F; 
	 
	public float[] GearRatio; 
	public int CurrentGear = 0; 

	private float EngineRPM = 0.0F; 

	private Vector3 startPosition;
	private Vector3 startRotation;

	public float Vertical = 0.0f;
	public float Horizontal = 0.0f;

	private float VerticalSpeed = 0.0f;
	private float HorizontalSpeed = 0.0f;

	public Texture2D button;

	private float touchX;
	private float touchY;

	private bool keybord = true;

	public float motorTorque;
	public float brakeTorque;

	// Use this for initialization
	void Start () {
		
		// FixSize only changes child objects, so the pose captured next is still the placed pose.
		FixSize();
		
		startPosition = transform.position;
		startRotation = transform.eulerAngles;

		// Moving the centre of mass 1.5 units below the origin makes the body harder to tip over.
		rigidbody.centerOfMass = new Vector3(0, -1.5f, 0);
		
		LevelCore.SetCheckPoint(startPosition, startRotation);
		
	}
	
	void OnGUI()
	{
	
	}

	
	
	public Component[] trailRenderers;
	
	// Update is called once per frame
	void Update () {
		

		// Cleared every frame so a zone counts only while touched; a later touch in the loop
		// overwrites an earlier one. Zones are 200 pixels wide: 0–200 throttle, 200–400 reverse,
		// width−400 to width−200 left, last 200 right.
		VerticalSpeed = 0;
		HorizontalSpeed = 0;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch (i);
			
			touchX = touch.position.x;
			touchY = touch.position.y;
			
			if (inRect(touch.position.x, touch.position.y, new Rect(0, Screen.height - 200, 200, 200)))
			{
				VerticalSpeed = 1;
			}
			
			if (inRect(touch.position.x, touch.position.y, new Rect(200, Screen.height - 200, 200, 200)))
			{
				VerticalSpeed = -1;
			}
		
			if (inRect(touch.position.x, touch.position.y, new Rect(Screen.width - 400, Screen.height - 200, 200, 200)))
			{
				HorizontalSpeed = -1;
			}
			if (inRect(touch.position.x, touch.position.y, new Rect(Screen.width - 200, Screen.height - 200, 200, 200)))
			{
				HorizontalSpeed = 1;
			}

		}


		// Holding throttle pins Vertical at 1; with no vertical touch it shrinks by 0.65 each
		// frame, e.g. 1 → 0.65 → 0.42.
		if (VerticalSpeed > 0)
		{
			Vertical = 1.1f;
			if (Vertical > 1)
				Vertical = 1;
			
			if (Vertical < 0.1f) Vertical = 0.1f;
		}

		if (VerticalSpeed == 0)
		{
			Vertical *= 0.65f;
		}

		
		if (HorizontalSpeed != 0)
		{
			if (HorizontalSpeed > 0)
			{
				Horizontal += 0.015f;

			}
			if (HorizontalSpeed < 0)
			{
				Horizontal -= 0.25f;
				
			}

			if (Horizontal > 1) 
				Horizontal = 1;
			
			if (Horizontal < -1)
				Horizontal = -1;
			
		}
		else
		{
			Horizontal *= 0.65f; 
		}


		// Both branches overwrite the touch values. Off Android the axes drive, a nonzero HUD
		// wheel angle replaces the horizontal axis, and any vertical input starts the level clock;
		// on Android any brake pedal forces full reverse.
		if (Application.platform != RuntimePlatform.Android)
		{
			Vertical = Input.GetAxis("Vertical");
			Horizontal = Input.GetAxis("Horizontal");

			if (HUD_SteerWheel.GetAngle() != 0)
			{
				Horizontal = HUD_SteerWheel.GetAngle();
			}
			
			if (Vertical != 0)
				LevelCore.StartClock();
			
		}else
		{
			Horizontal = HUD_SteerWheel.GetAngle();
			Vertical = HUD_Accelerate.GetPower();
			
			if (HUD_Brake.GetPower()>0)
			{
				Vertical = -1;
			}

		}

	

		


		if (Vertical < 0)
		{
			TractorLights.SetBlend(0.8f);
		}
		else
		{
			TractorLights.SetBlend(0);
		}

		
		SoundClass.SetEnginePitch(Vertical);


		// Drag grows with speed, e.g. 25 units/s gives 0.1.
		rigidbody.drag = (rigidbody.velocity.magnitude / 250); 
		 
		// GearRatio must be assigned and hold an element at CurrentGear, or this indexing throws.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 *  GearRatio[CurrentGear];
		 

		float motorSize = EngineTorque;

		// Braking force scales with EngineTorque, e.g. 200 gives 20000.
		float breakTorque = EngineTorque * 100;
		
		if (Vertical < 0)
		{
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			
			FrontLeftWheel.brakeTorque = breakTorque;
			FrontRightWheel.brakeTorque = breakTorque;
		}
		else
		{
			// GEAR_ID is static and shared by every Car; its sign sets drive direction and a
			// negative gear keeps 90%, e.g. 200 × 1 × −1 × 0.9 = −180.
			FrontLeftWheel.motorTorque = motorSize * Vertical * GEAR_ID;
			FrontRightWheel.motorTorque = motorSize * Vertical * GEAR_ID;  		
			
			if (GEAR_ID < 0)
			{	
				FrontLeftWheel.motorTorque*=0.9f;
				FrontRightWheel.motorTorque*=0.9f;
			}
			
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
		}

		// Replaces the throttle-scaled torque with full torque while EngineTorque exceeds 200 and
		// Vertical is not negative; the default 600 qualifies until FixedUpdate lowers it.
		if (EngineTorque > 200 && Vertical >= 0)
		{
			FrontLeftWheel.motorTorque = motorSize * GEAR_ID;
			FrontRightWheel.motorTorque = motorSize * GEAR_ID;
		}

		motorTorque = FrontLeftWheel.motorTorque;
		brakeTorque = FrontLeftWheel.brakeTorque;

		
		if (Input.GetKeyDown(KeyCode.T))
		{
			InitTurbo();
		}

		
		// 20 degrees per unit of Horizontal, e.g. 0.5 gives 10 degrees.
		FrontLeftWheel.steerAngle = 20 * Horizontal;
		FrontRightWheel.steerAngle = 20 * Horizontal;
		 
	}

	/// <summary>
	/// Subtracts 300 per physics step with a floor of 200: 600 becomes 300 then 200, and 5000 from
	/// InitTurbo reaches 200 after 16 steps.
	/// </summary>
	private void FixedUpdate() 
	{ 
		if (EngineTorque > 200)
		{
			EngineTorque -= 300;
			
			if (EngineTorque < 200)
			{
				EngineTorque = 200;
			}
		}
	}

	/// <summary>
	/// The throttle set here is reassigned from input on the next Update, so only the torque lasts.
	/// </summary>
	public void InitTurbo()
	{
		EngineTorque = 5000;
		Vertical = 1;
	}

	public static int GEAR_ID = 1;

	/// <summary>
	/// The kinematic check stops a paused vehicle from failing the level on contact.
	/// </summary>
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.name != "Pine_trunks" && collision.gameObject.name != "Barrel" && 
			collision.gameObject.name != "Crate" && collision.gameObject.name != "Hay-bale" &&
			collision.gameObject.name != "Floor" && collision.gameObject.name != "Flat Stones" &&
			collision.gameObject.name != "GhostTractor+Wagon" && collision.gameObject.name != "GhostTractor+Wagon+Pine" &&
		    collision.gameObject.name != "GhostTractor+Wagon+Barrel" && collision.gameObject.name != "GhostTractor+Wagon+Create" &&
			collision.gameObject.name != "GhostTractor+Wagon+Hay" )
		{
			if (!rigidbody.isKinematic)
			{
				LevelCore.ShowFailedLevel(collision.contacts[0].point);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name != "Pine_trunks" && other.gameObject.name != "Barrel" && 
			other.gameObject.name != "Crate" && other.gameObject.name != "Hay-bale" &&
			other.gameObject.name != "Floor" && other.gameObject.name != "Flat Stones" &&
			other.gameObject.name != "GhostTractor+Wagon" && other.gameObject.name != "GhostTractor+Wagon+Pine" &&
			other.gameObject.name != "GhostTractor+Wagon+Barrel" && other.gameObject.name != "GhostTractor+Wagon+Create" &&
			other.gameObject.name != "GhostTractor+Wagon+Hay" )
		{
		}

	}
	
	/// <summary>
	/// Restores the pose captured in Start and zeroes both velocities.
	/// </summary>
	private void reset()
	{

		HUD_END_SCREEN.SHOW_FALSE();
		
		transform.position = startPosition;
		transform.eulerAngles = startRotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Stops motion and sets every child trail to a one-second length; resetTrail sets them to
	/// zero.
	/// </summary>
	public void resetRingbody()
	{		
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		trailRenderers = GetComponentsInChildren<TrailRenderer>();
		
		foreach (TrailRenderer trail in trailRenderers)
		{
			trail.time = 1;
		}

	}
	
	public void resetTrail()
	{
		trailRenderers = GetComponentsInChildren<TrailRenderer>();
		
		foreach (TrailRenderer trail in trailRenderers)
		{
			trail.time = 0;
		}		
	}

	
	/// <summary>
	/// Returns true when px lies strictly between rec.x and rec.x + rec.width; py is not compared.
	/// </summary>
	private bool inRect (float px, float py, Rect rec)
	{
		
		if (px < rec.x + rec.width && px>rec.x)
		{
			return true;	
		}
		return false;
	}
	
	
	private Vector3 savedVelocity;
	private Vector3 savedAngularVelocity;
	
	/// <summary>
	/// Resume re-adds these saved values as instant velocity changes, so it relies on Pause having
	/// run first; otherwise the saved fields are zero.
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

	/// <summary>
	/// Each transform.Find path must exist, since a missing child yields null and reading
	/// .gameObject then throws.
	/// </summary>
	private void FixSize()
	{
		GameObject tractor = transform.Find("tractor/boat-simple").gameObject;
		
		tractor.transform.localScale  = new Vector3(0.6f, 0.6f, 0.6f);
		
		
		GameObject WheelBackLeft = transform.Find("tractor/WheelBackLeft").gameObject;
		GameObject WheelBackRight = transform.Find("tractor/WheelBackRight").gameObject;
		GameObject WheelFrontLeft = transform.Find("tractor/WheelFrontLeft").gameObject;
		GameObject WheelFrontRight = transform.Find("tractor/WheelFrontRight").gameObject;
		
		
		
		WheelBackLeft.GetComponent<MeshCollider>().enabled = false;
		WheelBackRight.GetComponent<MeshCollider>().enabled = false;
		WheelFrontLeft.GetComponent<MeshCollider>().enabled = false;
		WheelFrontRight.GetComponent<MeshCollider>().enabled = false;

		// Falls back to a top-level "GameObject" child; whichever is found needs at least two
		// children.
		var child = transform.Find("boat/GameObject/");
		
		if (!child) {
			child = transform.Find("GameObject/");
		}

		child.transform.GetChild(0).transform.localPosition = new Vector3(0.01765421f, 0.00802355f, -0.05844519f);
		child.transform.GetChild(1).transform.localPosition = new Vector3(-0.029f, 0.00802355f, -0.05844519f);
	}
	
	
}
