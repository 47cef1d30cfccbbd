// Each test starts from a fresh host: an empty scene, the engine's clock and prefs, the backend's
// seed and the game's static state as a new start of the game leaves them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		GameSparksBackend.Reset();
		GameSparksBackend.Clock = () => new DateTime(2026, 12, 25);
		GameAccount.OnProgress = null;
		GameAccount.OnReady = null;
		GameAccount.Available = false;
		GameAccount.State = "";
		GameAccount.FacebookLinked = false;
		GameData.OnBloodChanged = GameData.OnTokensChanged = GameData.OnHighscoreChanged = GameData.OnGlobalRankChanged = GameData.OnFriendRankChanged = null;
		GameLoop.CurrentCommand = GameCommand.None;
		WeaponPickup.RangeOnly = false;
		Build.BuildType = "Test";
	}

	/// <summary>Loads the player's account from the backend, as a new start of the game does.</summary>
	protected static void LoadAccount()
	{
		Program.LoadAccount();
		Assert.True(GameAccount.Available, GameAccount.State);
		if(GameData.SampledWeapon != null)
			GameData.SampledWeapon = null;
	}

	/// <summary>Starts the game again: a new scene loads the account that the backend kept.</summary>
	protected static void Reload()
	{
		Engine.Reset();
		GameAccount.Available = false;
		LoadAccount();
	}

	protected static GameObject Named(string name)
	{
		return Engine.Objects.Last(go => go.name == name);
	}

	protected static Menu Window(string name)
	{
		return (Menu)WindowBase.GetWindow(name);
	}

	protected static bool Result(Action<Action<bool>> call)
	{
		bool? result = null;
		call(r => result = r);
		Assert.True(result.HasValue, "no callback");
		return result.Value;
	}
}
