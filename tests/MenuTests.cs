// The menus' rules: cancel for each menu type, the version text, controls, sounds and Facebook.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Escape is pressed and one frame stepped so the open menu handles the cancel before the next
	/// assertion.
	/// </summary>
	static void cancel()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Step();
	}

	[Fact]
	public void CancelDoesWhatEachMenuTypeSays()
	{
		Program.Build("start", new string[0]);
		Engine.Steps(2);
		// The start and setup menus both ignore cancel.
		cancel();
		Assert.True(Named("StartMenu").activeSelf);
		Menu.HideStartMenu();

		Menu.ShowSetupMenu();
		cancel();
		Assert.True(Named("SetupMenu").activeSelf);
		Menu.HideSetupMenu();

		Menu.ShowSettingsMenu();
		// With the language list open, the first cancel closes only the list and the second closes
		// the settings.
		Window("SettingsMenu").Languages.SetActive(true);
		cancel();
		Assert.False(Window("SettingsMenu").Languages.activeSelf);
		Assert.True(Named("SettingsMenu").activeSelf);
		cancel();
		Assert.False(Named("SettingsMenu").activeSelf);

		// The paused menu stops time; cancel closes it, restores timeScale 1 and queues Resume.
		Menu.ShowPausedMenu();
		Assert.Equal(0, Time.timeScale);
		cancel();
		Assert.False(Named("PausedMenu").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameCommand.Resume, GameLoop.CurrentCommand);

		Menu.ShowCreditsMenu();
		cancel();
		Assert.False(Named("CreditsMenu").activeSelf);

		// Credits opened from settings return to them on cancel; a further cancel closes the
		// settings.
		Menu.ShowSettingsMenu();
		Window("SettingsMenu").OnCreditsButton();
		cancel();
		Assert.False(Named("CreditsMenu").activeSelf);
		Assert.True(Named("SettingsMenu").activeSelf);
		cancel();
		Assert.False(Named("SettingsMenu").activeSelf);
	}

	[Theory]
	[InlineData("Test", "Version: 1.0.1 (Test) - player-1")]
	[InlineData("Release", "Version: 1.0 - player-1")]
	[InlineData("Other", "player-1")]
	public void SettingsShowTheVersionForTheBuildType(string buildType, string text)
	{
		// BuildType is set before the scene builds: Test shows the full version with its build
		// type, Release a shorter version, any other type only the user id.
		Build.BuildType = buildType;
		Program.Build("settings", new string[0]);
		Engine.Step();
		Assert.Equal(text, Window("SettingsMenu").UserId.text);
	}

	[Fact]
	public void WithoutAGyroscopeASavedTiltChoiceBecomesTouchPad()
	{
		Program.Build("start", new string[0]);
		// The saved 0 means tilt, as the last assertions show; here the tilt selector is disabled,
		// so touch is selected, its Blend set to 1 and the saved value rewritten to 1.
		PlayerPrefs.SetInt("InputType", 0);
		Menu.ShowSetupMenu();
		Engine.Steps(2);
		Menu setup = Window("SetupMenu");
		Assert.False(setup.TiltControlSelector.interactable);
		Assert.True(setup.TouchControlSelector.isOn);
		Assert.Equal(1, setup.TouchControlSelector.GetComponent<Animator>().GetFloat("Blend"));
		Assert.Equal(1, PlayerPrefs.GetInt("InputType"));

		// Deselecting tilt leaves the saved value alone; only selecting it writes 0 and sets
		// TiltControls.
		setup.OnTiltControlValueChanged(false);
		Assert.Equal(1, PlayerPrefs.GetInt("InputType"));
		setup.OnTiltControlValueChanged(true);
		Assert.Equal(0, PlayerPrefs.GetInt("InputType"));
		Assert.Equal(InputType.TiltControls, UFPSInputManager.ControlType);
	}

	[Fact]
	public void SoundButtonsSwitchTheirSoundAndGreyOut()
	{
		Program.Build("paused", new string[0]);
		Engine.Steps(2);
		Menu paused = Window("PausedMenu");
		// Each button switches its sound off and greys itself; pressing audio again restores the
		// click sound and white.
		paused.OnAudioButton();
		paused.OnMusicButton();
		Assert.False(Named("ClickSound").GetComponent<AudioSource>().isPlaying);
		Assert.False(Named("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Color.gray, paused.AudioButton.GetComponent<Image>().color);
		Assert.Equal(Color.gray, paused.MusicButton.GetComponent<Image>().color);

		paused.OnAudioButton();
		Assert.True(Named("ClickSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Color.white, paused.AudioButton.GetComponent<Image>().color);
	}

	[Fact]
	public void FacebookLinksAndUnlinksOnlyAfterTheDialogSaysYes()
	{
		Program.Build("settings", new string[0]);
		Engine.Steps(2);
		Menu settings = Window("SettingsMenu");
		settings.OnFacebookButton();
		Assert.Equal(Color.gray, settings.FacebookButton.GetComponent<Image>().color);

		// Engine.Reset starts a fresh build; with both account flags cleared, building settings
		// links Facebook again.
		Engine.Reset();
		GameAccount.Available = GameAccount.FacebookLinked = false;
		Program.Build("settings", new string[0]);
		Engine.Steps(2);
		Assert.True(GameAccount.FacebookLinked);
		settings = Window("SettingsMenu");
		// Unlinking waits on the message dialog: No keeps the link, Yes removes it and whitens the
		// button.
		settings.OnFacebookButton();
		((MessageDialog)WindowBase.GetWindow("MessageDialog")).OnNoButton();
		Assert.True(GameAccount.FacebookLinked);
		settings.OnFacebookButton();
		((MessageDialog)WindowBase.GetWindow("MessageDialog")).OnYesButton();
		Assert.False(GameAccount.FacebookLinked);
		Assert.Equal(Color.white, settings.FacebookButton.GetComponent<Image>().color);
	}
}
