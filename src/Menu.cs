/*
 * One Menu component backs five named windows. The static Show methods fetch a window by name,
 * record the MenuType it is playing and set up only the widgets that mode uses before showing it.
 * The recorded type later decides what cancel does in onCancelWindow. The control choice and setup
 * completion are kept in the PlayerPrefs keys "InputType" (0 for tilt, 1 for touch pad) and
 * "SetupDone". The audio buttons are tinted grey when their sound is off, and the Facebook button
 * is grey when an account is linked. Button handlers play a UI sound and then pass the request on
 * to GameLoop commands, GameAccount or UISounds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menu : WindowBase
{
	public Text Title;
	public GameObject BackButton;

	public GameObject Logo;
	public GameObject PlayButton;
	public GameObject ControlSettings;
	public Toggle TiltControlSelector;
	public Toggle TouchControlSelector;
	public GameObject FacebookButton;
	public GameObject CreditsButton;
	public GameObject AchievementButton;

	public GameObject SettingsButton;
	public GameObject AudioButton;
	public GameObject MusicButton;
	public GameObject HelpButton;
	
	public GameObject PausedButtons;

	public GameObject SetupMessage;
	public GameObject SetupButton;

	public GameObject Languages;

	public Text UserId;
	public GameObject ResetButton;
	
	/// <summary>
	/// Set by each Show method and read only by onCancelWindow.
	/// </summary>
	MenuType type;

	public static void ShowStartMenu(Action closeAction = null)
	{
		Menu menu = GetWindow("StartMenu") as Menu;
		if(menu)
		{
			menu.PauseGame = false;
			menu.showAsStartMenu();
			menu.ShowWindow(closeAction);
		}
	}

	public static void ShowSetupMenu(Action closeAction = null)
	{
		Menu menu = GetWindow("SetupMenu") as Menu;
		if(menu)
		{
			menu.PauseGame = false;
			menu.showAsSetupMenu();
			menu.ShowWindow(closeAction);
		}
	}

	public static void ShowSettingsMenu(Action closeAction = null)
	{
		Menu menu = GetWindow("SettingsMenu") as Menu;
		if(menu)
		{
			menu.PauseGame = false;
			menu.showAsSettingsMenu();
			menu.ShowWindow(closeAction);

			if(menu.ResetButton != null){
				// The reset button is visible only in debug mode.
				menu.ResetButton.SetActive(GameSettings.DebugMode);
            }
		}
	}

	public static void ShowPausedMenu(Action closeAction = null)
	{
		Menu menu = GetWindow("PausedMenu") as Menu;
		if(menu)
		{
			// This is the only menu that sets PauseGame to true.
			menu.PauseGame = true;
			menu.showAsPausedMenu();
			menu.ShowWindow(closeAction);
		}
	}

	public static void ShowCreditsMenu(Action closeAction = null)
	{
		Menu menu = GetWindow("CreditsMenu") as Menu;
		if(menu)
		{
			menu.type = MenuType.Credits;
			menu.ShowWindow(closeAction);
		}
	}

	public static void HideStartMenu()
	{
		WindowBase menu = GetWindow("StartMenu");
		if(menu)
			menu.HideWindow(false);
	}
	
	public static void HideSetupMenu()
	{
		WindowBase menu = GetWindow("SetupMenu");
		if(menu)
			menu.HideWindow(false);
	}

	public static void HideSettingsMenu()
	{
		WindowBase menu = GetWindow("SettingsMenu");
		if(menu)
			menu.HideWindow(false);
	}

	public static void HidePausedMenu()
	{
		WindowBase menu = GetWindow("PausedMenu");
		if(menu)
			menu.HideWindow(false);
	}

	public static void HideCreditsMenu()
	{
		WindowBase menu = GetWindow("CreditsMenu");
		if(menu)
			menu.HideWindow(false);
	}

	private void showAsStartMenu()
	{
		type = MenuType.Start;
		setupFacebookButton();
	}

	private void showAsSetupMenu()
	{
		type = MenuType.Setup;
		// Runs as a coroutine because setupControlSelection waits one frame before it touches the
		// toggles.
		StartCoroutine(setupControlSelection());
	}

	private void showAsSettingsMenu()
	{
		type = MenuType.Settings;
        string buildInfo = string.Empty;
        // A "Test" build shows "Version: <Version>.<BuildNumber> (Test) - " before the user id,
        // and a "Release" build shows "Version: <Version> - ". Any other build type shows only the
        // id.
        if(Build.BuildType == "Test") buildInfo = "Version: " + Build.Version + "." + Build.BuildNumber + " (Test)" + " - ";
        else if(Build.BuildType == "Release") buildInfo = "Version: " + Build.Version + " - ";
        UserId.text = buildInfo + GameAccount.UserIdDisplay;

        StartCoroutine(setupControlSelection());
        setupFacebookButton();
        setupAudioButtons();
	}

	private IEnumerator setupControlSelection()
	{
		yield return null;

		// A missing key defaults to 1, the touch pad, which matches the values the toggle handlers
		// save.
		InputType inputType = (InputType)PlayerPrefs.GetInt("InputType", (int)InputType.TouchPad);
		
		// Without a gyroscope the tilt toggle is disabled, and a saved tilt choice is rewritten to
		// touch pad so later reads agree.
		if(!SystemInfo.supportsGyroscope)
		{
			TiltControlSelector.interactable = false;
			if(inputType == InputType.TiltControls)
			{
				inputType = InputType.TouchPad;
				PlayerPrefs.SetInt("InputType", (int)InputType.TouchPad);
			}
		}

		// Each toggle's isOn and its Animator "Blend" are set together, so the selected option
		// shows blend 1.
		switch(inputType)
		{
		case InputType.TiltControls:
			TiltControlSelector.isOn = true;
			TouchControlSelector.isOn = false;
			TiltControlSelector.GetComponent<Animator>().SetFloat("Blend", 1);
			TouchControlSelector.GetComponent<Animator>().SetFloat("Blend", 0);
			break;
		case InputType.TouchPad:
			TiltControlSelector.isOn = false;
			TouchControlSelector.isOn = true;
			TiltControlSelector.GetComponent<Animator>().SetFloat("Blend", 0);
			TouchControlSelector.GetComponent<Animator>().SetFloat("Blend", 1);
			break;
		}
	}

	private void showAsPausedMenu()
	{
		type = MenuType.Paused;
		setupAudioButtons();
	}

	private void setupFacebookButton()
	{
		if(GameAccount.FacebookLinked)
		{
			FacebookButton.GetComponent<Image>().color = Color.gray;
		}
		else
		{
			FacebookButton.GetComponent<Image>().color = Color.white;
		}
	}

	private void setupAudioButtons()
	{
		if(UISounds.IsMusicEnabled())
			MusicButton.GetComponent<Image>().color = Color.white;
		else
			MusicButton.GetComponent<Image>().color = Color.gray;

		if(UISounds.IsSFXEnabled())
			AudioButton.GetComponent<Image>().color = Color.white;
		else
			AudioButton.GetComponent<Image>().color = Color.gray;

	}

	public void OnBackButton()
	{
		UISounds.Back();
		HideWindow(false);
	}

	public void OnPlayButton()
	{
		UISounds.Play();
		// The first play goes through setup. OnNextButton stores SetupDone, so later plays go
		// straight to the intro.
		if(PlayerPrefs.GetInt("SetupDone", 0) != 0)
			GameLoop.ExecuteCommand(GameCommand.ShowIntro);
		else
			GameLoop.ExecuteCommand(GameCommand.ShowSetup);
	}

	public void OnFacebookButton()
	{
		UISounds.ButtonClick();
		var account = FindObjectOfType<GameAccount>();
		if(!GameAccount.FacebookLinked)
		{
			// The tint is refreshed in the callback whatever success reports, so it always
			// reflects GameAccount.FacebookLinked.
			account.LinkFacebook((success) => {
				setupFacebookButton();

			});
		}
		else
		{
			// Unlinking needs the dialog to return true, and the tint is refreshed after the
			// unlink callback.
			MessageDialog.Show("LOGOUT", (result) => {
				if(result) {
					account.UnlinkFacebook((success) => {
						setupFacebookButton();
					});
				}
			});
		}
	}

	public void OnCreditsButton()
	{
		UISounds.ButtonClick();
		ShowCreditsMenu();
	}

	public void OnAchievementsButton()
	{
		UISounds.ButtonClick();
        SpellBook.Show(false);
	}

	public void OnSettingsButton()
	{
		UISounds.ButtonClick();
		ShowSettingsMenu();
	}

	public void OnTiltControlValueChanged(bool on)
	{
		// A toggle switching off only updates its own animation. Only the toggle switching on
		// applies and saves the control type.
		TiltControlSelector.GetComponent<Animator>().SetFloat("Blend", (on?1:0));
		if(on)
		{
			UISounds.ButtonClickLow();
			UFPSInputManager.SetControlType(InputType.TiltControls);
			PlayerPrefs.SetInt("InputType", (int)InputType.TiltControls);
		}
	}

	public void OnTouchPadValueChanged(bool on)
	{
		TouchControlSelector.GetComponent<Animator>().SetFloat("Blend", (on?1:0));
		if(on)
		{
			UISounds.ButtonClickLow();
			UFPSInputManager.SetControlType(InputType.TouchPad);
			PlayerPrefs.SetInt("InputType", (int)InputType.TouchPad);
		}
	}

	public void OnContinueButton()
	{
		UISounds.Back();
		GameLoop.ExecuteCommand(GameCommand.Resume);
	}

	public void OnRestartButton()
	{
		UISounds.ButtonClick();
		GameLoop.ExecuteCommand(GameCommand.EnterCabin);
	}

	public void OnMainMenuButton()
	{
		UISounds.ButtonClick();
		GameLoop.ExecuteCommand(GameCommand.ShowIntro);
	}

	public void OnNextButton()
	{
		UISounds.Back();
		PlayerPrefs.SetInt("SetupDone", 1);
		GameLoop.ExecuteCommand(GameCommand.ShowIntro);
	}

	public void OnResetButton()
	{
		GameAccount.ResetAccount();

		// After the account reset, the toggles are re-read from PlayerPrefs. A stored value other
		// than 0 or 1 leaves them unchanged.
		InputType inputType = (InputType)PlayerPrefs.GetInt("InputType", (int)InputType.TouchPad);
		switch(inputType)
		{
		case InputType.TiltControls:
			TiltControlSelector.isOn = true;
			TouchControlSelector.isOn = false;
			break;
		case InputType.TouchPad:
			TiltControlSelector.isOn = false;
			TouchControlSelector.isOn = true;
			break;
		default:
			break;
		}

		// Reapplies the current audio settings to UISounds, then updates the button tints to
		// match.
		UISounds.SetSFXEnabled(UISounds.IsSFXEnabled());
		UISounds.SetMusicEnabled(UISounds.IsMusicEnabled());
		setupAudioButtons();
	}

	public void OnAudioButton()
	{
		// The setting flips before the click sound plays, and the tints are refreshed after both
		// steps.
		UISounds.SetSFXEnabled(!UISounds.IsSFXEnabled());
		UISounds.ButtonClick();
		setupAudioButtons();
	}

	public void OnMusicButton()
	{
		UISounds.SetMusicEnabled(!UISounds.IsMusicEnabled());
		UISounds.ButtonClick();
		setupAudioButtons();
	}

	public void OnHelpButton()
	{
		Application.OpenURL(GameSettings.HelpURL);
	}

	protected override void onCancelWindow()
	{
		// The start and setup menus ignore cancel. Settings closes an open language panel first
		// and otherwise backs out. Paused resumes the game, and credits backs out.
		switch(type)
		{
		case MenuType.Start:
		case MenuType.Setup:
			break;
		case MenuType.Settings:
			if(Languages.activeSelf)
				Languages.SetActive(false);
			else
				OnBackButton();
			break;
		case MenuType.Paused:
			OnContinueButton();
			break;
		case MenuType.Credits:
			OnBackButton();
			break;
		}
	}
}
