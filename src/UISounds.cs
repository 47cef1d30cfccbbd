/*
 * The menus' sounds and music. The sound effects play only while they are enabled; both settings
 * are kept in PlayerPrefs, and the music source follows its setting.
 */
using UnityEngine;

public class UISounds : MonoBehaviour
{
	public AudioSource BackSound;
	public AudioSource PlaySound;
	public AudioSource ClickSound;
	public AudioSource ClickLowSound;
	public AudioSource Music;

	void Start()
	{
		// Applying the saved setting also writes it back and starts or stops the Music source, so
		// music plays with the scene unless the player turned it off.
		SetMusicEnabled(IsMusicEnabled());
	}

	public static void Back() { play(FindObjectOfType<UISounds>(), s => s.BackSound); }
	public static void Play() { play(FindObjectOfType<UISounds>(), s => s.PlaySound); }
	public static void ButtonClick() { play(FindObjectOfType<UISounds>(), s => s.ClickSound); }
	public static void ButtonClickLow() { play(FindObjectOfType<UISounds>(), s => s.ClickLowSound); }

	static void play(UISounds sounds, System.Func<UISounds, AudioSource> sound)
	{
		// Each static call looks the UISounds object up anew, and the sound is skipped when the
		// scene has none, effects are off or that slot has no AudioSource.
		if(sounds && IsSFXEnabled() && sound(sounds))
			sound(sounds).Play();
	}

	public static bool IsSFXEnabled()
	{
		// Any stored value but 0 reads as on.
		return PlayerPrefs.GetInt("SFXEnabled", 1) != 0;
	}

	public static void SetSFXEnabled(bool on)
	{
		PlayerPrefs.SetInt("SFXEnabled", on ? 1 : 0);
	}

	public static bool IsMusicEnabled()
	{
		return PlayerPrefs.GetInt("MusicEnabled", 1) != 0;
	}

	public static void SetMusicEnabled(bool on)
	{
		// The setting is saved even when the scene has no UISounds object.
		PlayerPrefs.SetInt("MusicEnabled", on ? 1 : 0);
		UISounds sounds = FindObjectOfType<UISounds>();
		if(sounds && sounds.Music)
		{
			if(on)
				sounds.Music.Play();
			else
				sounds.Music.Stop();
		}
	}
}
