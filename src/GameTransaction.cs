/*
 * Collects a set of changes to the player's data (item levels and locks, blood and tokens, custom
 * properties and missions), charges its price and keeps the changes on the backend in one
 * updateIntProperties request. Only when the backend accepts are they applied to the local items,
 * currency and missions; on an error reply nothing changes locally and a blood or token price is
 * given back. A transaction made during a run (Execute's inGame) marks the player in game on the
 * backend, and ResetGameState marks the run over.
 */
using System;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class GameTransaction
{
    public bool ResetGameState;

    Price? price;
    int blood;
    int tokens;
    Dictionary<string, int> levels = new Dictionary<string, int>();
    Dictionary<string, bool> locks = new Dictionary<string, bool>();
    Dictionary<string, int> properties = new Dictionary<string, int>();
    Dictionary<int, bool> missions = new Dictionary<int, bool>();

    public GameTransaction() : this(null)
    {
    }

    public GameTransaction(Price? price)
    {
        this.price = price;
    }

    public void AdjustLevel(string id, int delta)
    {
        int level;
        levels.TryGetValue(id, out level);
        levels[id] = level + delta;
    }

    public void SetLockStatus(string id, bool locked)
    {
        locks[id] = locked;
    }

    public void BloodAdjustment(int amount)
    {
        blood += amount;
    }

    public void TokenAdjustment(int amount)
    {
        tokens += amount;
    }

    public void AddCustomProperty(string name, int value)
    {
        properties[name] = value;
    }

    public void MissionCompleteStatus(int mission, bool complete)
    {
        missions[mission] = complete;
    }

    /// <summary>
    /// Blood and token prices are charged through GameData.CanAfford, and one that can't be
    /// afforded ends with false and nothing sent. An ad price is paid by watching the ad's video.
    /// </summary>
    public void Execute(bool inGame, Action<bool> callback)
    {
        if (inGame || ResetGameState)
        {
            AddCustomProperty("inGame", ResetGameState ? 0 : 1);
        }
        int costBlood = 0;
        int costTokens = 0;
        if (price.HasValue && (price.Value.Type == PriceType.PaymentAd || price.Value.Type == PriceType.SampleAd))
        {
            AdManager.ShowVideo((bool watched) =>
            {
                if (watched)
                {
                    send(0, 0, callback);
                }
                else if (callback != null)
                {
                    callback(false);
                }
            });
        }
        else if (price.HasValue && !GameData.CanAfford(price.Value, out costBlood, out costTokens))
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            send(costBlood, costTokens, callback);
        }
    }

    void send(int costBlood, int costTokens, Action<bool> callback)
    {
        GSRequestData paths = new GSRequestData();
        GSRequestData values = new GSRequestData();
        foreach (KeyValuePair<string, int> level in levels)
        {
            Item item;
            GameData.Items.TryGetValue(level.Key, out item);
            add(paths, values, "items." + level.Key + ".CurrentLevel", (item == null ? 0 : item.CurrentLevel) + level.Value);
        }
        foreach (KeyValuePair<string, bool> l in locks)
        {
            add(paths, values, "items." + l.Key + ".Locked", l.Value ? 1 : 0);
        }
        foreach (KeyValuePair<string, int> property in properties)
        {
            add(paths, values, property.Key, property.Value);
        }
        foreach (KeyValuePair<int, bool> mission in missions)
        {
            add(paths, values, "missions." + mission.Key, mission.Value ? 1 : 0);
        }
        new LogEventRequest_updateIntProperties()
            .Set_paths(paths)
            .Set_values(values)
            .Set_blood(blood - costBlood)
            .Set_tokens(tokens - costTokens)
            .Send((LogEventResponse response) =>
            {
                if (response.HasErrors)
                {
                    UnityEngine.Debug.LogWarning("Transaction refused: " + response.Errors.JSON);
                    GameData.Blood += costBlood;
                    GameData.Tokens += costTokens;
                }
                else
                {
                    apply();
                }
                if (callback != null)
                {
                    callback(!response.HasErrors);
                }
            });
    }

    static void add(GSRequestData paths, GSRequestData values, string path, int value)
    {
        string key = paths.BaseData.Count.ToString();
        paths.AddString(key, path);
        values.AddNumber(key, value);
    }

    void apply()
    {
        HashSet<Item> changed = new HashSet<Item>();
        foreach (KeyValuePair<string, int> level in levels)
        {
            Item item = GameData.GetItem(level.Key);
            item.CurrentLevel += level.Value;
            changed.Add(item);
        }
        foreach (KeyValuePair<string, bool> l in locks)
        {
            Item item = GameData.GetItem(l.Key);
            item.Locked = l.Value;
            changed.Add(item);
        }
        foreach (KeyValuePair<int, bool> mission in missions)
        {
            MissionManager.SetMissionComplete(mission.Key, mission.Value);
        }
        GameData.Blood += blood;
        GameData.Tokens += tokens;
        if (locks.Count > 0)
        {
            GameData.ProcessWeapons();
        }
        foreach (Item item in changed)
        {
            item.NotifyChange();
        }
    }
}
