using UnityEngine;

/// <summary>
/// SmoothFollow closer to the target.
/// </summary>
public class ZoomCam : SmoothFollow {
	public ZoomCam () {
		distance = 5;
		height = 2;
	}
}
