/*
 * Start builds only a front-left detector child at the local origin; the other three fields stay
 * unassigned.
 */
using UnityEngine;

public class CarDetector : MonoBehaviour {

	private GameObject frontLeft;
	private GameObject frontRight;

	private GameObject backLeft;
	private GameObject backRight;

	// Use this for initialization
	void Start () {
	
		frontLeft = createDetector(new Vector3(-0, 0, 0), "Front left detector");
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	
	/// <summary>
	/// Makes a child with zero local rotation, the given position and 0.05 scale, then adds a
	/// Detector component by type name.
	/// </summary>
	private GameObject createDetector(Vector3 position, string name)
	{
		GameObject detector = new GameObject();
		
		detector.name = name;
		detector.transform.parent = transform;
		
		detector.transform.localEulerAngles = Vector3.zero;
		detector.transform.localPosition = position;

		detector.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

		detector.AddComponent("Detector");
		
		return detector;
	}
	
	
}
