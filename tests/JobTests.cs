// One test for each job of the game, run from its scene as the start builds it.
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests : SceneTest
{
	[Fact]
	public void AccountLoaderHoldsControlsAndSceneUntilTheAccountIsReady()
	{
		// Every progress message GameAccount raises is collected so the whole sequence can be
		// compared once loading ends.
		List<string> progress = new List<string>();
		GameAccount.OnProgress += progress.Add;
		Program.Build("loader", new string[0]);
		GameAccountLoader loader = Object.FindObjectOfType<GameAccountLoader>();

		// After one step each control in EnableIfAvailable is still disabled; one more step
		// finishes loading, shows Ready and enables them.
		Engine.Step();
		Assert.All(loader.EnableIfAvailable, s => Assert.False(s.interactable));

		Engine.Step();
		Assert.Equal(new[] { "Connecting...", "Loading player data...", "Loading leaderboards...", "Ready" }, progress);
		Assert.Equal("Ready", loader.ProgressText.text);
		Assert.All(loader.EnableIfAvailable, s => Assert.True(s.interactable));

		// Thirty steps in, the fade alpha is partway and no scene is active yet; forty more bring
		// in Menu.
		Engine.Steps(30);
		Color fade = Object.FindObjectOfType<ScreenFade>().FadeImage.color;
		Assert.InRange(fade.a, 0.3f, 0.7f);
		Assert.Equal("", SceneManager.GetActiveScene().name);

		Engine.Steps(40);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		// The loader tests false, as a destroyed Unity object does, while the GameAccount object
		// outlives the scene change.
		Assert.False(loader);
		Assert.True(Object.FindObjectOfType<GameAccount>());
	}

	[Fact]
	public void SpinnerTurnsInStepsOfUnscaledTimeWhileTheGameIsPaused()
	{
		Transform spinner = new GameObject("Spinner").AddComponent<LoaderAnimation>().transform;
		// With timeScale 0 the spinner can only turn on unscaled time: at 0.07 s per step it reads
		// 72 degrees after 0.21 s, still 72 at 0.35 s and 144 at 0.42 s.
		Time.timeScale = 0;

		Engine.Steps(3, 0.07f);
		Assert.Equal(72, spinner.rotation.eulerAngles.z);
		Engine.Steps(2, 0.07f);
		Assert.Equal(72, spinner.rotation.eulerAngles.z);
		Engine.Step(0.07f);
		Assert.Equal(144, spinner.rotation.eulerAngles.z);
	}

	[Fact]
	public void WeaponHudFollowsTheWieldedWeaponAndItsEmptyVariant()
	{
		Program.Build("hud", new string[0]);
		vp_FPPlayerEventHandler player = Program.Player;
		Engine.Steps(2);

		// Wielding weapon 7 with 7 rounds shows only Weapon7 and AmmoImage1, and the count
		// zero-padded, 07 of 20.
		player.CurrentWeaponAmmoCount.Set(7);
		player.SetWeapon.TryStart(7);
		Engine.Step();
		Assert.Equal(new[] { "Weapon7" }, Named("Weapons").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		Assert.Equal(new[] { "AmmoImage1" }, Named("AmmoImages").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		Assert.Equal("07/20", Named("AmmoLabel").GetComponent<Text>().text);

		// Firing the last round switches to index 11, which WeaponIdFromInt also maps to the
		// revolver; Weapon11 replaces Weapon7, the ammo image stays and the label reads 00/00.
		player.CurrentWeaponAmmoCount.Set(1);
		player.Attack.TryStart();
		player.Attack.Stop();
		Engine.Step();
		Assert.Equal(11, player.CurrentWeaponIndex.Get());
		Assert.True(Named("Weapon11").activeSelf);
		Assert.False(Named("Weapon7").activeSelf);
		Assert.True(Named("AmmoImage1").activeSelf);
		Assert.Equal("00/00", Named("AmmoLabel").GetComponent<Text>().text);
	}

	[Fact]
	public void BloodPurchaseUnlocksAWeaponAndIsKeptAcrossAReload()
	{
		LoadAccount();
		Item crowbar = GameData.GetItem("WP_CROWBAR");

		// The crowbar costs 200 of the starting 500 blood; its unlock and the 300 balance both
		// survive a reload.
		Assert.True(Result(done => GameData.BuyItem(crowbar, done)));
		Assert.False(crowbar.Locked);
		Assert.Equal(300, GameData.Blood);

		Reload();
		Assert.False(GameData.GetItem("WP_CROWBAR").Locked);
		Assert.Equal(300, GameData.Blood);
	}

	[Fact]
	public void PlayGoesThroughSetupOnceThenToTheIntro()
	{
		Program.Build("start", new string[0]);
		Engine.Steps(2);
		// The first Play routes through SetupMenu with touch controls preselected, and Next queues
		// ShowIntro.
		Window("StartMenu").OnPlayButton();
		Engine.Steps(2);
		Assert.False(Named("StartMenu").activeSelf);
		Assert.True(Named("SetupMenu").activeSelf);
		Assert.True(Window("SetupMenu").TouchControlSelector.isOn);

		Window("SetupMenu").OnNextButton();
		Assert.False(Named("SetupMenu").activeSelf);
		Assert.Equal(GameCommand.ShowIntro, GameLoop.CurrentCommand);

		// Once setup is done, a second Play skips SetupMenu and queues ShowIntro at once, without
		// an engine step.
		Menu.ShowStartMenu();
		Window("StartMenu").OnPlayButton();
		Assert.False(Named("StartMenu").activeSelf);
		Assert.False(Named("SetupMenu").activeSelf);
		Assert.Equal(GameCommand.ShowIntro, GameLoop.CurrentCommand);
	}

	[Fact]
	public void ResultWindowCountsUpCreditsBloodAndNamesTheDeath()
	{
		// Arguments are distance, seconds survived, blood, kills and cause of death; twenty steps
		// in, the blood counter is partway and its sound plays.
		Program.Build("result", new[] { "1250", "185", "340", "42", "Witch" });
		Engine.Steps(20);
		ResultWindow window = (ResultWindow)WindowBase.GetWindow("ResultWindow");
		Assert.True(window.gameObject.activeSelf);
		Assert.InRange(int.Parse(window.BloodCollected.text), 1, 339);
		Assert.True(window.GetComponent<AudioSource>().isPlaying);

		// When counting ends, 185 s shows as 3 m 5 s, the sound stops and the blood is banked: 500
		// plus 340 is 840.
		Engine.Steps(200);
		Assert.Equal("1250<size=80>m</size>", window.SurvivalDistance.text);
		Assert.Equal("3<size=80>m</size>5<size=80>s</size>", window.SurvivalTime.text);
		Assert.Equal("340", window.BloodCollected.text);
		Assert.Equal("42", window.DeaditesKilled.text);
		Assert.False(window.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(840, GameData.Blood);
		Assert.Equal("ResultWindow/WITCH", window.DeathText.GetComponent<I2.Loc.Localize>().Term);
		Assert.Equal("DeathIllustrations/DeathByAbombination", window.DeathImage.texture.name);
	}

	[Fact]
	public void PostedResultRanksOnTheDistanceLeaderboard()
	{
		LoadAccount();
		// A post with only a time is rejected; a full one ranks second of three on the distance
		// board.
		Assert.False(Result(done => new LogEventRequest_postResults().Set_time(10).Send(r => done(!r.HasErrors))));
		Assert.True(Result(done => new LogEventRequest_postResults().Set_distance(1000).Set_time(300).Set_bloodCollected(50).Send(r => done(!r.HasErrors))));

		LeaderboardDataResponse_distanceAllTime board = null;
		new LeaderboardDataRequest_distanceAllTime().SetEntryCount(3).Send(r => board = r);
		Assert.Equal(new[] { "player-2", "player-1", "player-3" }, board.Data_distanceAllTime.Select(e => e.UserId));
		_LeaderboardEntry_distanceAllTime mine = board.Data_distanceAllTime.ElementAt(1);
		Assert.Equal(1000, mine.distance);
		Assert.Equal(2, mine.Rank);

		// The highscore, rank and blood total all come back after a reload.
		Reload();
		Assert.Equal(1000, GameData.Highscore);
		Assert.Equal(2, GameData.GlobalRank);
		Assert.Equal(50, GameData.TotalBlood);
	}

	[Theory]
	[InlineData("start", "StartMenu")]
	[InlineData("paused", "PausedMenu")]
	[InlineData("credits", "CreditsMenu")]
	[InlineData("window", "StartMenu")]
	public void TestScriptOpensItsWindow(string scene, string window)
	{
		Program.Build(scene, new string[0]);
		Engine.Steps(2);
		// Each test scene opens exactly one window; the window scene opens the start menu.
		Assert.Equal(new[] { window }, Object.FindObjectsOfType<WindowBase>().Select(w => w.name));
	}

	[Fact]
	public void TestSettingMenuOpensTheSettingsAgainOnS()
	{
		Program.Build("settings", new string[0]);
		Engine.Steps(2);
		Window("SettingsMenu").OnBackButton();
		Assert.False(Named("SettingsMenu").activeSelf);
		// After Back hides the settings, pressing S and stepping opens them again.
		Engine.Press(KeyCode.S);
		Engine.Step();
		Assert.True(Named("SettingsMenu").activeSelf);
	}
}
