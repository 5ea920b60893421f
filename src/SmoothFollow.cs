using UnityEngine;

/// <summary>
/// Moves the camera, while enabled, toward a point behind and above the target, turning with it,
/// and looks at the target. ZoomCam and TopCamera are the same with other distances.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public bool cameraEnabled;
	
	public float distance = 10;
	public float height = 5;
	public float damping = 3;
	
	void LateUpdate () {
		if (!cameraEnabled || target == null) {
			return;
		}
		transform.position = Vector3.Lerp(transform.position, GetView(), Time.deltaTime * damping);
		transform.LookAt(target);
	}
	
	/// <summary>
	/// Puts the camera at its view at once.
	/// </summary>
	public void FastShow () {
		if (!cameraEnabled || target == null) {
			return;
		}
		transform.position = GetView();
		transform.LookAt(target);
	}
	
	private Vector3 GetView () {
		return target.position - target.forward * distance + Vector3.up * height;
	}
}
