using UnityEngine;

public class TractorLights : MonoBehaviour 
{
	private const float speed = 0.05f;
	/// <summary>
	/// These are static, so every instance shares one blend.
	/// </summary>
	private static float targetBlend = 0.0f;
	private static float blend = 0.0f;
	private static TractorLights INSTANCE;

	void Start()
	{
		INSTANCE = this;
		SetBlend(0);
	}

	void Update () 
	{
		// Steps 0.05 per frame toward the target and stops there. For example, 0 to 1 takes 20 frames.
		if(targetBlend>blend) blend = Mathf.Min(blend + speed, targetBlend);
		else blend = Mathf.Max(blend - speed, targetBlend);
		renderer.material.SetFloat("_Blend", blend);
	}

	public static void SetBlend(float val)
	{
		targetBlend = val;
	}
}
