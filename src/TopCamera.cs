using UnityEngine;

/// <summary>
/// SmoothFollow high above the target, looking down.
/// </summary>
public class TopCamera : SmoothFollow {
	public TopCamera () {
		distance = 2;
		height = 25;
	}
}
