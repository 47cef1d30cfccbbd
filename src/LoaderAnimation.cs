/*
 * Spins the RectTransform in fixed steps of DegreesPerFrame every 1/FramesPerSecond seconds of
 * unscaled time, so it keeps turning at timeScale zero. The defaults of 72 degrees at 5 steps give
 * one turn a second.
 */
using UnityEngine;

public class LoaderAnimation : MonoBehaviour 
{
	public float DegreesPerFrame = 72;
	public float FramesPerSecond = 5;
	RectTransform rectTransform;
	float time;

	// Use this for initialization
	void Start () 
	{
		rectTransform = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		float frameDuration = 1 / FramesPerSecond;
		time += Time.unscaledDeltaTime;
		if(time > frameDuration)
		{
			float z = rectTransform.rotation.eulerAngles.z + DegreesPerFrame;
			rectTransform.rotation = Quaternion.Euler(0, 0, z);
			// Subtracting the step keeps the leftover time, so the step rate doesn't drift.
			time -= frameDuration;
		}
	}
}
