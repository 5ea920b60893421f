/*
 * Scrolls the main texture each frame by setting its offset to elapsed time times each speed.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour {
	
	public float scrollXSpeed = 0.5F;
	public float scrollYSpeed = 0.5F;
	
	void Update () {
		float offsetX = Time.time * scrollXSpeed;
		float offsetY = Time.time * scrollYSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offsetX, offsetY));
	}
}
