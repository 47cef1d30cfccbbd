/*
 * Fills in the end-of-run screen. On show it reads distance, time, blood and kills from
 * RunningGameState, counts each label up from zero while a tick sound plays, and credits the run's
 * blood to GameData. The highscore and rank labels also update live through GameData events that
 * Start subscribes to. The death text term and illustration are picked from the player's
 * DeathDamageType. The texture is loaded from Resources on show and unloaded on hide. Cancel and
 * the cabin button both fade to black, show the spell book, then fade back in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class ResultWindow : WindowBase
{
	public Text SurvivalDistance;
	public Text Highscore;
	public Text GlobalRank;
	public Text FriendRank;
	public Text SurvivalTime;
	public Text BloodCollected;
	public Text DeaditesKilled;
	public Button FacebookButton;
	public GameObject FacebookImage;
	public Text DeathText;
	public RawImage DeathImage;

	AudioSource audioSource;
	/// <summary>
	/// Counts the count-up coroutines still running. The tick sound plays while this is above zero.
	/// </summary>
	int counters;

	public static void Show(Action closeAction = null)
	{
		WindowBase window = GetWindow("ResultWindow");
		if(window) 
			window.ShowWindow(closeAction);
	}

	public static void Hide()
	{
		WindowBase window = GetWindow("ResultWindow");
		if(window) 
			window.HideWindow(false);
	}

	override protected void Start()
	{
		base.Start();

		GameData.OnHighscoreChanged += (score) => {
			Highscore.text = string.Format("{0}<size=80>m</size>", score);
		};

		GameData.OnGlobalRankChanged += (rank) => {
			GlobalRank.text = rank.ToString();
		};

		GameData.OnFriendRankChanged += (rank) => {
			FriendRank.text = rank.ToString();	
		};

		audioSource = GetComponent<AudioSource>();
	}

	override protected void onShow()
	{
		RunningGameState state = FindObjectOfType<RunningGameState>();
		if(state)
		{
			StartCoroutine(incrementCounter(SurvivalDistance, "{0}<size=80>m</size>", state.Distance));
			StartCoroutine(incrementCounter(GlobalRank, "{0}", GameData.GlobalRank));
			// The friend rank is counted only when Facebook is linked, because its label is hidden
			// otherwise.
			if(GameAccount.FacebookLinked)
				StartCoroutine(incrementCounter(FriendRank, "{0}", GameData.FriendRank));
			StartCoroutine(incrementTime(SurvivalTime, state.GameTime));
			StartCoroutine(incrementCounter(BloodCollected, "{0}", state.Blooddrops));
			StartCoroutine(incrementCounter(DeaditesKilled, "{0}", state.GameKills));

			// Blood is credited each time the window shows with a running game state.
			GameData.EarnBlood(state.Blooddrops);
		}

		var linked = GameAccount.FacebookLinked;
		FriendRank.gameObject.SetActive(linked);
		FacebookImage.SetActive(!linked);
		FacebookButton.interactable = !linked;

		// A damage type not listed below leaves the previous term and texture in place.
		DamageType d = RunningGame.EventHandler.GetComponent<vp_FPPlayerDamageHandler>().DeathDamageType;

		switch(d) {
		case DamageType.Deadite:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/DEADITE";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByDeadite");
			break;
		case DamageType.Hands:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/HANDS";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByHands");
			break;
		case DamageType.Trauma:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/TRAUMA";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByTrauma");
			break;
		case DamageType.Tree:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/TREE";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByVTree");
			break;
		case DamageType.Vine:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/VINE";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByVine");
			break;
		case DamageType.Witch:
			DeathText.GetComponent<I2.Loc.Localize>().Term = "ResultWindow/WITCH";
			DeathImage.texture = Resources.Load<Texture2D>("DeathIllustrations/DeathByAbombination");
			break;
		}

	}

	override protected void onHide(bool success)
	{
		// The reference is cleared before UnloadAsset, and UnloadUnusedAssets then frees anything
		// else no longer referenced.
		if(DeathImage.texture != null)
		{
			Texture t = DeathImage.texture;
			DeathImage.texture = null;
			Resources.UnloadAsset(t);
		}
		Resources.UnloadUnusedAssets();
	}

	public void OnCabinButton()
	{
		UISounds.ButtonClick();
		// The delegate passed to the first fade shows the spell book and starts a second fade from
		// black back to clear.
		ScreenFade.StartFade(
			Color.clear, Color.black, 1, 0,
			delegate() {
				SpellBook.Show(true);
				ScreenFade.StartFade(
					Color.black, Color.clear, 1, 0,
					null,
					null
				);
			},
			null
		);
	
	}

	public void OnSpellBookButton()
	{
		
	}

	IEnumerator incrementCounter(Text text, string formatString, int finalValue)
	{
		beginSound();
		// The duration is log10 of the final value. For 500 that is about 2.7 seconds at about 185
		// a second, so big numbers take only a little longer. For 0 or 1 the loop is skipped and
		// the final value is written at once.
		float duration = Mathf.Log(finalValue, 10);
		float time = 0f;
		float step = finalValue / duration;
		float value = 0;
		while(time < duration)
		{
			value += step * Time.unscaledDeltaTime;
			time += Time.unscaledDeltaTime;
			text.text = string.Format(formatString, (int)value);
			yield return null;
		}
		text.text = string.Format(formatString, finalValue);
		endSound();
		yield return null;
	}

	IEnumerator incrementTime(Text text, int finalValue)
	{
		beginSound();
		float duration = Mathf.Log(finalValue, 10);
		float time = 0f;
		float step = finalValue / duration;
		float value = 0;
		int minutes = 0;
		int seconds = 0;
		while(time < duration)
		{
			value += step * Time.unscaledDeltaTime;
			time += Time.unscaledDeltaTime;
			// For example, 125 seconds shows as 2m5s.
			minutes = (int)value / 60;
			seconds = (int)value - (minutes * 60);
			text.text = string.Format("{0}<size=80>m</size>{1}<size=80>s</size>", minutes, seconds);
			yield return null;
		}
		minutes = finalValue / 60;
		seconds = finalValue - (minutes * 60);
		text.text = string.Format("{0}<size=80>m</size>{1}<size=80>s</size>", minutes, seconds);
		endSound();
		yield return null;
	}

	void beginSound()
	{
		// The first running counter starts the sound, and the last one to finish stops it in
		// endSound.
		if(counters == 0)
			audioSource.Play();
		
		counters++;
	}

	void endSound()
	{
		counters--;
		if(counters == 0)
			audioSource.Stop();
	}

	protected override void onCancelWindow()
	{
		OnCabinButton();
	}

	public void OnFacebookButton()
	{
		var account = FindObjectOfType<GameAccount>();
		if(account)
		{
			// Only starts the link. The button state isn't refreshed here.
			account.LinkFacebook(null);
		}
		else
		{
			Debug.LogWarning("Can't find GameAccount instance");
		}
	}
}
