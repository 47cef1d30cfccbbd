/*
 * Loads the player's account from the backend and keeps it for every scene. When added it waits
 * for the GameSparks SDK, asks for the player's data, builds the item table and GameData from it,
 * fills the settings, missions, totals and daily reward, reads the highscore and ranks from the
 * distance leaderboard and then reports ready. Each step's text goes out through OnProgress and
 * stays in State; an error reply is reported there and the account stays unavailable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using Facebook.Unity;

/// <summary>
/// DontDestroyOnLoad keeps the loader object across scene loads, while the results stay in static
/// fields that other code reads without needing the instance.
/// </summary>
public class GameAccount : MonoBehaviour
{
	/// <summary>
	/// OnProgress receives every step's text, while OnReady fires after each load that gets a good
	/// global leaderboard reply, including the reload that follows ResetAccount.
	/// </summary>
	public static Action<string> OnProgress;
	public static Action OnReady;
	public static string State = "";
	public static bool Available;
	public static string UserIdDisplay = "";
	public static bool FacebookLinked;

	/// <summary>
	/// The id that picks the player's own entry out of the leaderboard lists.
	/// </summary>
	static string userId;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		StartCoroutine(load());
	}

	IEnumerator load()
	{
		// Set false again so that a reload, such as the one after ResetAccount, reports the
		// account unavailable until it finishes.
		Available = false;
		progress("Connecting...");
		// Waits a frame at a time with no time limit.
		while(!GS.Available)
			yield return null;
		progress("Loading player data...");
		// The coroutine ends here, and the rest of the load goes on in onPlayerData when the reply
		// comes.
		new LogEventRequest_requestPlayerData().Send(onPlayerData);
	}

	static void progress(string message)
	{
		State = message;
		if(OnProgress != null)
			OnProgress(message);
	}

	/// <summary>
	/// An error reply leaves "Error: " and the error JSON in State and sends it to OnProgress, and
	/// the load stops there with Available still false.
	/// </summary>
	static bool failed(GSTypedResponse response)
	{
		if(response.HasErrors)
			progress("Error: " + response.Errors.JSON);
		return response.HasErrors;
	}

	void onPlayerData(LogEventResponse response)
	{
		if(failed(response))
			return;
		GSData player = response.ScriptData.GetGSData("player");
		GSData settings = response.ScriptData.GetGSData("settings");
		GSData items = player.GetGSData("items");
		// Builds one item for each key under the player's items, keyed by that key.
		Dictionary<string, Item> table = items.BaseData.Keys.ToDictionary(id => id, id => readItem(items.GetGSData(id)));
		new GameData(table, num(player, "blood"), num(player, "tokens"));

		GameSettings.DailyRewards = settings.GetGSDataList("DailyRewards").Select(readReward).ToArray();
		GameSettings.DefaultUnlockSubstituteReward = readReward(settings.GetGSData("DefaultUnlockSubstituteReward"));
		GameSettings.DefaultLevelSubstituteReward = readReward(settings.GetGSData("DefaultLevelSubstituteReward"));
		// A missing number becomes 0 and a missing flag false.
		GameSettings.SampleAdChance = settings.GetFloat("SampleAdChance") ?? 0;
		GameSettings.SpellEnabledMission = num(settings, "SpellEnabledMission");
		GameSettings.ReviveAdsEnabledMission = num(settings, "ReviveAdsEnabledMission");
		GameSettings.SampleAdsEnabledMission = num(settings, "SampleAdsEnabledMission");
		GameSettings.LikeAdEnabledMission = num(settings, "LikeAdEnabledMission");
		GameSettings.DebugMode = settings.GetBoolean("DebugMode") ?? false;
		GameSettings.HelpURL = settings.GetString("HelpURL");

		MissionManager.CurrentMissionSet = num(player, "missionSet");
		GSData missions = player.GetGSData("missions");
		// Mission keys are parsed as ints, so a key that is not a number throws FormatException.
		MissionManager.CompletedMissions = missions.BaseData.Keys.ToDictionary(int.Parse, m => missions.GetBoolean(m) ?? false);

		GSData totals = player.GetGSData("totals");
		GameData.TotalDistance = num(totals, "distance");
		GameData.TotalTime = num(totals, "time");
		GameData.TotalKills = num(totals, "enemiesKilled");
		GameData.TotalBruteKills = num(totals, "bruteEnemiesKilled");
		GameData.TotalBlood = num(totals, "bloodCollected");
		GameData.HasDailyReward = player.GetBoolean("dailyRewardAvailable") ?? false;
		GameData.ConsecutiveDailyReward = num(player, "consecutiveDays");

		userId = player.GetString("userId");
		UserIdDisplay = userId;
		FacebookLinked = player.GetBoolean("facebookLinked") ?? false;

		progress("Loading leaderboards...");
		// Only the top 100 entries are fetched; a player outside them gets Highscore and
		// GlobalRank 0.
		new LeaderboardDataRequest_distanceAllTime().SetEntryCount(100).Send((global) => {
			if(failed(global))
				return;
			_LeaderboardEntry_distanceAllTime entry = global.Data_distanceAllTime.FirstOrDefault(e => e.UserId == userId);
			// An entry with distance 1250 and rank 7 gives Highscore 1250 and GlobalRank 7.
			GameData.Highscore = entry == null ? 0 : (int)(entry.distance ?? 0);
			GameData.GlobalRank = entry == null ? 0 : (int)(entry.Rank ?? 0);
			// The friends request is not waited for: the account reports Ready before FriendRank
			// arrives, and its reply is not checked for errors.
			if(FacebookLinked)
			{
				new LeaderboardDataRequest_distanceAllTime().SetEntryCount(100).SetSocial(true).Send((friends) => {
					entry = friends.Data_distanceAllTime.FirstOrDefault(e => e.UserId == userId);
					GameData.FriendRank = entry == null ? 0 : (int)(entry.Rank ?? 0);
				});
			}
			// Reached only when the global reply had no errors.
			Available = true;
			progress("Ready");
			if(OnReady != null)
				OnReady();
		});
	}

	static int num(GSData data, string key)
	{
		// A missing number gives 0, and the cast truncates any fraction, so 3.9 gives 3.
		return (int)(data.GetNumber(key) ?? 0);
	}

	static Price? readPrice(GSData data)
	{
		// A missing price object stays null on the item.
		if(data == null)
			return null;
		Price price = new Price();
		// The Type string must name a PriceType member, or Enum.Parse throws.
		price.Type = (PriceType)Enum.Parse(typeof(PriceType), data.GetString("Type"));
		price.Quantity = data.GetString("Quantity");
		price.Id = data.GetString("Id");
		return price;
	}

	static Reward readReward(GSData data)
	{
		if(data == null)
			return null;
		Reward reward = new Reward();
		reward.Type = (RewardType)Enum.Parse(typeof(RewardType), data.GetString("Type"));
		reward.RewardParamInt = num(data, "RewardParamInt");
		reward.RewardParamString = data.GetString("RewardParamString");
		// Nested rewards are read with this same method, to any depth.
		reward.RewardParamArray = data.GetGSDataList("RewardParamArray").Select(readReward).ToArray();
		return reward;
	}

	static Item readItem(GSData data)
	{
		Item item = new Item();
		item.Id = data.GetString("Id");
		item.Type = (ItemType)Enum.Parse(typeof(ItemType), data.GetString("Type"));
		item.Quantity = num(data, "Quantity");
		item.Locked = data.GetBoolean("Locked") ?? false;
		item.UnlockedInMission = data.GetString("UnlockedInMission");
		item.UnlockPrice = readPrice(data.GetGSData("UnlockPrice"));
		item.OfferPrice = readPrice(data.GetGSData("OfferPrice"));
		item.TotalLevels = num(data, "TotalLevels");
		item.CurrentLevel = num(data, "CurrentLevel");
		// Each entry is a GSData, so readPrice never returns null here and .Value is taken
		// directly.
		item.Price = data.GetGSDataList("Price").Select(p => readPrice(p).Value).ToArray();
		item.Rank = num(data, "Rank");
		item.Bonus = data.GetGSDataList("Bonus").Select(b => new Bonus { Type = b.GetString("Type"), Quantity = num(b, "Quantity") }).ToArray();
		List<string> properties = data.GetStringList("Properties");
		item.Properties = properties == null ? null : properties.ToArray();
		// Stored row by row, one value for each property, the limits last.
		List<int> values = data.GetIntList("PropertyValues");
		if(values != null && item.Properties != null)
		{
			int columns = item.Properties.Length;
			// Three properties and nine values give a 3 by 3 array, with value index 5 landing at
			// [1, 2].
			item.PropertyValues = new int[values.Count / columns, columns];
			for(int i = 0; i < values.Count; i++)
				item.PropertyValues[i / columns, i % columns] = values[i];
		}
		item.BloodPerKill = num(data, "BloodPerKill");
		item.StartAmmo = num(data, "StartAmmo");
		item.AmmoUpgrade = num(data, "AmmoUpgrade");
		item.Damage = num(data, "Damage");
		item.ProjectileDamage = num(data, "ProjectileDamage");
		item.Projectiles = num(data, "Projectiles");
		item.Spread = data.GetFloat("Spread") ?? 0;
		List<int> blockDamage = data.GetIntList("BlockDamage");
		item.BlockDamage = blockDamage == null ? null : blockDamage.ToArray();
		item.Reward = readReward(data.GetGSData("Reward"));
		item.UnlockSubstituteReward = readReward(data.GetGSData("UnlockSubstituteReward"));
		item.LevelSubstituteReward = readReward(data.GetGSData("LevelSubstituteReward"));
		item.GetText();
		return item;
	}

	/// <summary>Clears the player's settings, puts the player's data back to its start and loads it again.</summary>
	public static void ResetAccount()
	{
		// Local settings are cleared at once, before the backend has answered.
		PlayerPrefs.DeleteAll();
		new LogEventRequest_resetPlayerData().Send((response) => {
			// Reloads only when the reset succeeded and a GameAccount is still present; an error
			// is reported through State.
			GameAccount account = FindObjectOfType<GameAccount>();
			if(!failed(response) && account)
				account.StartCoroutine(account.load());
		});
	}

	public void LinkFacebook(Action<bool> callback)
	{
		// A declined sign-in answers false without contacting the backend.
		FB.LogIn((signedIn) => {
			if(!signedIn)
			{
				if(callback != null)
					callback(false);
				return;
			}
			new LogEventRequest_linkFacebook().Send((response) => {
				// FacebookLinked changes only when the backend accepts; the callback receives
				// whether it did.
				if(!response.HasErrors)
					FacebookLinked = true;
				if(callback != null)
					callback(!response.HasErrors);
			});
		});
	}

	public void UnlinkFacebook(Action<bool> callback)
	{
		// The sign-out happens before the backend update and stays in effect even if the update is
		// refused.
		FB.LogOut();
		new LogEventRequest_updateIntProperty().Set_path("facebookLinked").Set_value(0).Send((response) => {
			if(!response.HasErrors)
				FacebookLinked = false;
			if(callback != null)
				callback(!response.HasErrors);
		});
	}
}
