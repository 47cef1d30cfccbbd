/*
 * A full-screen image that fades from one colour to another over a duration of unscaled time,
 * after a delay, then calls back. StartFade makes the fade object when the scene has none; a new
 * fade replaces a running one.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFade : MonoBehaviour
{
	public Image FadeImage;

	public static void StartFade(Color from, Color to, float duration, float delay, Action onDone, Action onStarted = null)
	{
		ScreenFade fade = FindObjectOfType<ScreenFade>();
		if(fade == null)
		{
			GameObject go = new GameObject("ScreenFade");
			fade = go.AddComponent<ScreenFade>();
			fade.FadeImage = go.AddComponent<Image>();
		}
		fade.StopAllCoroutines();
		fade.StartCoroutine(fade.run(from, to, duration, delay, onDone, onStarted));
	}

	IEnumerator run(Color from, Color to, float duration, float delay, Action onDone, Action onStarted)
	{
		FadeImage.color = from;
		for(float t = 0; t < delay; t += Time.unscaledDeltaTime)
			yield return null;
		if(onStarted != null)
			onStarted();
		for(float t = 0; t < duration; t += Time.unscaledDeltaTime)
		{
			FadeImage.color = Color.Lerp(from, to, t / duration);
			yield return null;
		}
		FadeImage.color = to;
		if(onDone != null)
			onDone();
	}
}
