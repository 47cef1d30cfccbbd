/*
 * Holds the player's economy as static state: the item table, blood and tokens, scores and ranks,
 * and the lists used to draw random weapons. Creating a GameData instance loads the table and
 * currency, raises the currency events and builds the weapon lists, and most members depend on
 * that having run. Purchases, charm use, blood earnings and rewards each build a GameTransaction
 * and pass it a completion callback. Rewards first go through filterRewards, which swaps unusable
 * ones for substitutes and merges blood and token amounts. Weapon trials go through SampleWeapon
 * and the SampledWeapon setter, which temporarily unlocks a locked weapon and rebuilds the weapon
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;

public class GameData
{
    public static Action<int> OnBloodChanged;
    public static Action<int> OnTokensChanged;
    public static Action<int> OnHighscoreChanged;
    public static Action<int> OnGlobalRankChanged;
    public static Action<int> OnFriendRankChanged;
    public static bool HasDailyReward = false;
    /// <summary>
    /// One-based day count that DailyReward uses to pick from GameSettings.DailyRewards.
    /// </summary>
    public static int ConsecutiveDailyReward = 1;

    public static int TotalDistance;
    public static int TotalTime;
    public static int TotalKills;
    public static int TotalBruteKills;
    public static int TotalBlood;

    public static string[] LuckyCharms = new string[]
    {
        "LC_HEALTH_PACKS",
        "LC_DEADITE_OFF",
        "LC_RABBITS_FOOT",
        "LC_F-BOMB"
    };

    /// <summary>
    /// Pairs an unlocked weapon item with the numeric id from WeaponIdFromString and the weight
    /// from frequencyForWeapon used in random picks.
    /// </summary>
    class WeaponInfo
    {
        public Item weapon;
        public int weaponId;
        public int relativeFrequency;
    }

    static int blood;
    static int tokens;
    static int highscore;
    static int globalRank;
    static int friendRank;

    static Item startWeapon;
    /// <summary>
    /// Null until the constructor runs. IsAvailable reports this, and GetItem throws a
    /// NullReferenceException before then.
    /// </summary>
    static Dictionary<string, Item> gameItems;
    static List<WeaponInfo> unlockedWeapons;
    static List<WeaponInfo> unlockedRangeWeapons;
    static Item offeredWeapon;
    /// <summary>
    /// The weapon currently on trial. It is set through SampledWeapon, but BuyItem and
    /// processRewards clear the field directly.
    /// </summary>
    static Item sampledWeapon;

    /// <summary>
    /// Raises OnBloodChanged only when the value actually changes, passing the new amount; Tokens
    /// works the same way.
    /// </summary>
    public static int Blood
    {
        get
        {
            return blood;
        }
        set
        {
            if (blood != value)
            {
                blood = value;
                if (OnBloodChanged != null)
                {
                    OnBloodChanged(Blood);
                }
            }
        }
    }
    public static int Tokens
    {
        get
        {
            return tokens;
        }
        set
        {
            if (tokens != value)
            {
                tokens = value;
                if (OnTokensChanged != null)
                {
                    OnTokensChanged(tokens);
                }
            }
        }
    }

    /// <summary>
    /// Unlike Blood and Tokens, this setter and the two rank setters raise their event on every
    /// assignment, even when the value is unchanged.
    /// </summary>
    public static int Highscore
    {
        get
        {
            return highscore;
        }

        set
        {
            if (highscore != value)
            {
                highscore = value;
            }
            if (OnHighscoreChanged != null)
            {
                OnHighscoreChanged(highscore);
            }
        }
    }

    public static int GlobalRank
    {
        get
        {
            return globalRank;
        }

        set
        {
            if (globalRank != value)
            {
                globalRank = value;
            }
            if (OnGlobalRankChanged != null)
            {
                OnGlobalRankChanged(globalRank);
            }
        }
    }

    public static int FriendRank
    {
        get
        {
            return friendRank;
        }

        set
        {
            if (friendRank != value)
            {
                friendRank = value;
            }
            if (OnFriendRankChanged != null)
            {
                OnFriendRankChanged(friendRank);
            }
        }
    }

    public static bool ShowHealthPickups { set; get; }

    /// <summary>
    /// Writes static state, so each new instance replaces the item table and currency for the whole
    /// game. The fields are set directly and the events raised explicitly, so listeners receive the
    /// initial values even when they equal the previous ones.
    /// </summary>
    public GameData(Dictionary<string, Item> items, int initialBlood, int initialTokens)
    {
        GameData.gameItems = items;
        GameData.blood = initialBlood;
        GameData.tokens = initialTokens;
        if (OnBloodChanged != null)
        {
            OnBloodChanged(GameData.Blood);
        }
        if (OnTokensChanged != null)
        {
            OnTokensChanged(GameData.Tokens);
        }
        ProcessWeapons();
    }

    public static Dictionary<string, Item> Items
    {
        get
        {
            return gameItems;
        }
    }

    public static bool IsAvailable()
    {
        return gameItems != null;
    }

    /// <summary>
    /// For an unknown id, every known key and the requested id are logged as errors and null is
    /// returned.
    /// </summary>
    public static Item GetItem(string id)
    {
        if (gameItems.ContainsKey(id))
        {
            return gameItems[id];
        }
        foreach (string key in gameItems.Keys)
        {
            Debug.LogError(key);
        }
        Debug.LogError("Requesting unknown item: " + id);
        return null;
    }

    /// <summary>
    /// Checks and charges in one step. When both balances cover the cost they are reduced, which
    /// raises the change events, and true is returned; otherwise nothing changes. Example: Blood
    /// 100 and a Blood price of "30" leave Blood at 70. Price types other than Blood and Tokens
    /// have a cost of zero.
    /// </summary>
    public static bool CanAfford(Price price, out int costBlood, out int costTokens)
    {
        price.DeltaCurrency(out costBlood, out costTokens);
        if (GameData.Blood >= costBlood && GameData.Tokens >= costTokens)
        {
            GameData.Blood = blood - costBlood;
            GameData.Tokens = tokens - costTokens;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts only weapons that ProcessWeapons listed, meaning unlocked ones with a nonzero weight.
    /// WP_FISTS has weight 0 and never counts, so this needs two weighted weapons and
    /// HasUnlockedWeapons needs three.
    /// </summary>
    public static bool HasUnlockedWeapon
    {
        get
        {
            return unlockedWeapons.Count > 1;
        }
    }

    public static bool HasUnlockedWeapons
    {
        get
        {
            return unlockedWeapons.Count > 2;
        }
    }

    public static bool HasUnlockedRangeWeapon
    {
        get
        {
            return unlockedRangeWeapons.Count > 0;
        }
    }

    public static bool HasUnlockedHealthPickups
    {
        get
        {
            return GetItem("UP_HEALTH_PACKS").CurrentLevel > 0;
        }
    }

    public static bool HasUnlockedSpellPieces
    {
        get
        {
            // Compares a setting with CurrentMissionSet + 1. Example: SpellEnabledMission 3 is met
            // once CurrentMissionSet reaches 2. The three ad flags below follow the same pattern.
            return GameSettings.SpellEnabledMission <= MissionManager.CurrentMissionSet + 1;

        }
    }

    public static bool EnableAdRevives
    {
        get
        {
            return GameSettings.ReviveAdsEnabledMission <= MissionManager.CurrentMissionSet + 1;
        }
    }

    public static bool EnableAdSampleWeapons
    {
        get
        {
            return GameSettings.SampleAdsEnabledMission <= MissionManager.CurrentMissionSet + 1;
        }
    }

    public static bool EnableLikeAds
    {
        get
        {
            return GameSettings.LikeAdEnabledMission <= MissionManager.CurrentMissionSet + 1;
        }
    }

    /// <summary>
    /// Makes a weighted pick among the listed weapons using relativeFrequency and returns its
    /// numeric id. Returns -1 when the data is not loaded or fewer than two weapons are listed.
    /// </summary>
    public static int RandomWeapon
    {
        get
        {
            if (gameItems != null && HasUnlockedWeapon)
            {
                WeaponInfo info = RandomByWeight.Get(unlockedWeapons, (WeaponInfo w) => w.relativeFrequency);
                return info.weaponId;
            }
            return -1;
        }
    }

    /// <summary>
    /// Same as RandomWeapon for the ranged subset; returns -1 when that list is empty.
    /// </summary>
    public static int RandomRangeWeapon
    {
        get
        {
            if (gameItems != null && unlockedRangeWeapons.Count > 0)
            {
                WeaponInfo info = RandomByWeight.Get(unlockedRangeWeapons, (WeaponInfo w) => w.relativeFrequency);
                return info.weaponId;
            }
            return -1;
        }
    }

    /// <summary>
    /// Consumes one level of the charm through a transaction. MissionManager is notified before the
    /// transaction runs, so it hears of the charm whatever the result. With no level left, the
    /// callback gets false and nothing is sent.
    /// </summary>
    public static void UseLuckyCharm(Item item, Action<bool> callback = null)
    {
        if (item.CurrentLevel > 0)
        {
            GameTransaction t = new GameTransaction();
            t.AdjustLevel(item.Id, -1);
            MissionManager.NotifyCharm(item.Id);
            t.Execute(true, callback);
        }
        else if (callback != null)
        {
            callback(false);
        }
    }

    /// <summary>
    /// Local only: the revive count is zeroed and listeners are notified without any transaction.
    /// </summary>
    public static void ResetRevives()
    {
        Item revives = GameData.GetItem("TR_REVIVE");
        if (revives != null)
        {
            revives.CurrentLevel  = 0;
            revives.NotifyChange();
        }
    }

    public static void EarnBlood(int earnedBlood, Action<bool> callback = null)
    {
        GameTransaction t = new GameTransaction();
        t.ResetGameState = true;
        t.BloodAdjustment(earnedBlood);
        t.Execute(true, callback);
    }

    public static void BuyItem(Item item, Action<bool> callback = null)
    {
        BuyItem(item, item.GetPrice(), callback);
    }

    /// <summary>
    /// The price goes to the transaction as given, even when it is null. Locked and trial items get
    /// an unlock. Unlocked Transient items add Quantity as blood when the Id contains "BLOOD" and
    /// as tokens otherwise. All other items gain one level.
    /// </summary>
    public static void BuyItem(Item item, Price? price, Action<bool> callback = null)
    {
        GameTransaction t = new GameTransaction(price);
        // Captured before the transaction because the callback runs later and must know whether
        // the item was on trial when it was bought.
        bool wasSampled = item.IsSampled;
        if (item.Locked || item.IsSampled)
        {
            if (item.IsSampled)
            {
                // A trial item is marked locked again before the unlock is sent. On failure the
                // callback restores the trial unlock; on success the trial is cleared and
                // listeners are notified.
                item.Locked = true;
            }
            t.SetLockStatus(item.Id, false);
        }
        else
        {
            
            switch (item.Type)
            {
                case ItemType.Transient:
                    if (item.Id.Contains("BLOOD"))
                    {
                        t.BloodAdjustment(item.Quantity);
                    }
                    else
                    {
                        t.TokenAdjustment(item.Quantity);
                    }
                    break;
                default:
                    t.AdjustLevel(item.Id, +1);
                    break;
            }
        }
        t.Execute(false, (bool result) =>
        {
            if (wasSampled)
            {
                if (result)
                {
                    // The field is cleared before NotifyChange so listeners see IsSampled as
                    // false. ProcessWeapons is not rerun here.
                    Item oldWeapon = sampledWeapon;
                    sampledWeapon = null;
                    oldWeapon.NotifyChange();
                }
                else
                {
                    item.Locked = false;
                }
            }
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// Charges a price with no item change and passes only the result to the callback.
    /// </summary>
    public static void Buy(Price price, Action<bool> callback = null)
    {
        GameTransaction t = new GameTransaction(price);
        t.Execute(false, (bool result) =>
        {
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    public static void DailyReward(Action<bool> callback = null)
    {
        if (HasDailyReward)
        {
            // Days cycle through the configured rewards. With 7 rewards, day 9 gives index 8 % 7 =
            // 1.
            int i = ConsecutiveDailyReward - 1;

            int j = i % GameSettings.DailyRewards.Length;
            Reward reward = GameSettings.DailyRewards[j];
            GameTransaction t = GetRewardTransaction(new Reward[] { reward });
            // to stop the reward from being claimed multiple times
            t.AddCustomProperty("dailyRewardAvailable", 0);
            t.Execute(false, (bool success) =>
            {
                // Cleared whether or not the transaction succeeded, so DailyReward reports false
                // until HasDailyReward is set again.
                HasDailyReward = false;
                if (success)
                {
                    // On success, the callback waits until the reward dialog closes.
                    RewardDialog.ShowDailyReward(ConsecutiveDailyReward, reward, () =>
                    {
                        if (callback != null)
                        {
                            callback(success);
                        }
                    });
                }
                else if (callback != null)
                {
                    callback(success);
                }
            });
        }
        else if (callback != null)
        {
            callback(false);
        }
    }

    public static void GiftReward(Reward reward, int mission = -1, Action<bool> callback = null)
    {
        Reward[] rewards = new Reward[] { reward };
        GiftRewards(rewards, mission, callback);
    }

    /// <summary>
    /// filteredRewards is computed once and used for both the transaction and the dialog, so the
    /// dialog shows the substitutes actually granted. A mission other than -1 also marks that
    /// mission complete and sets ResetGameState. On success the callback runs after the dialog
    /// closes; on failure it runs at once with false.
    /// </summary>
    public static void GiftRewards(IEnumerable<Reward> rewards, int mission = -1, Action<bool> callback = null)
    {
        IEnumerable<Reward> filteredRewards = filterRewards(rewards);
        GameTransaction t = processRewards(filteredRewards);
        if (mission != -1)
        {
            t.ResetGameState = true;
            t.MissionCompleteStatus(mission, true);
        }
        t.Execute(false, (bool success) =>
        {
            if (success)
            {
                RewardDialog.ShowRewards(filteredRewards, () =>
                {
                    if (callback != null)
                    {
                        callback(true);
                    }
                });
            }
            else if (callback != null)
            {
                callback(false);
            }
        });
    }

    /// <summary>
    /// Builds the same transaction as GiftRewards but returns it unexecuted and shows no dialog,
    /// leaving execution to the caller.
    /// </summary>
    public static GameTransaction GetRewardTransaction(IEnumerable<Reward> rewards, int mission = -1)
    {
        IEnumerable<Reward> filteredRewards = filterRewards(rewards);

        GameTransaction t = processRewards(filteredRewards);
        if (mission != -1)
        {
            t.ResetGameState = true;
            t.MissionCompleteStatus(mission, true);
        }

        return t;
    }

    /// <summary>
    /// Works in two passes. First, MultiReward entries are expanded one level; a MultiReward nested
    /// inside one falls to the default branch and is kept as is. Second, each reward is kept,
    /// substituted, or folded into running blood and token totals, which are appended at the end as
    /// single Blood and Tokens rewards. Example: Blood 50, Tokens 5 and an Unlock of an already
    /// unlocked item whose substitute is Blood 100 become Blood 150 and Tokens 5.
    /// </summary>
    static IEnumerable<Reward> filterRewards(IEnumerable<Reward> rewards)
    {
        int substitueBloodReward = 0;
        int substituteTokensReward = 0;
        List<Reward> expandedRewards = new List<Reward>();
        foreach (Reward r in rewards)
        {
            switch (r.Type)
            {
                case RewardType.MultiReward:
                    expandedRewards.AddRange(r.RewardParamArray);
                    break;
                default:
                    expandedRewards.Add(r);
                    break;
            }
        }
        List<Reward> filteredRewards = new List<Reward>();
        foreach (Reward r in expandedRewards)
        {
            switch (r.Type)
            {
                case RewardType.Unlock:
                    {
                        string itemId = r.RewardParamString;
                        Item item = GetItem(itemId);
                        // A trial weapon is only unlocked temporarily, so an Unlock for it is kept
                        // rather than replaced.
                        bool isSampled = (SampledWeapon != null && SampledWeapon.Id == itemId);
                        if (!item.Locked && !isSampled)
                        {
                            subtituteReward(r, item, filteredRewards, ref substitueBloodReward, ref substituteTokensReward);
                        }
                        else
                        {
                            filteredRewards.Add(r);
                        }
                    }
                    break;
                case RewardType.UpgradeLevel:
                case RewardType.GiftItem:
                    {
                        string itemId = r.RewardParamString;
                        Item item = GetItem(itemId);
                        // Upgrades and gifts are replaced only for unlocked items already at
                        // TotalLevels; a locked item keeps its gift.
                        if (!item.Locked && item.CurrentLevel >= item.TotalLevels)
                        {
                            subtituteReward(r, item, filteredRewards, ref substitueBloodReward, ref substituteTokensReward);
                        }
                        else
                        {
                            filteredRewards.Add(r);
                        }
                    }
                    break;
                case RewardType.Blood:
                    substitueBloodReward += r.RewardParamInt;
                    break;
                case RewardType.Tokens:
                    substituteTokensReward += r.RewardParamInt;
                    break;
                default:
                    filteredRewards.Add(r);
                    break;
            }
        }
        // Totals of zero or less add no reward.
        if (substitueBloodReward > 0)
        {
            Reward r = new Reward();
            r.Type = RewardType.Blood;
            r.RewardParamInt = substitueBloodReward;
            filteredRewards.Add(r);
        }
        if (substituteTokensReward > 0)
        {
            Reward r = new Reward();
            r.Type = RewardType.Tokens;
            r.RewardParamInt = substituteTokensReward;
            filteredRewards.Add(r);
        }
        return filteredRewards;
    }

    /// <summary>
    /// Picks the item's own substitute for the reward type and falls back to the GameSettings
    /// default; for GiftItem the choice depends on the item's lock state. Currency substitutes add
    /// to the caller's totals, and anything else is appended to the list. With no substitute at
    /// all, a warning is logged and the original reward is dropped.
    /// </summary>
    static void subtituteReward(Reward reward, Item item, List<Reward> substitutedRewards, ref int totalBlood, ref int totalTokens)
    {
        Reward substitutedReward = null;
        switch (reward.Type)
        {
            case RewardType.Unlock:
                substitutedReward = item.UnlockSubstituteReward == null ? GameSettings.DefaultUnlockSubstituteReward : item.UnlockSubstituteReward;
                break;
            case RewardType.UpgradeLevel:
                substitutedReward = item.LevelSubstituteReward == null ? GameSettings.DefaultLevelSubstituteReward : item.LevelSubstituteReward;
                break;
            case RewardType.GiftItem:
                if (item.Locked)
                {
                    substitutedReward = item.UnlockSubstituteReward == null ? GameSettings.DefaultUnlockSubstituteReward : item.UnlockSubstituteReward;
                }
                else
                {
                    substitutedReward = item.LevelSubstituteReward == null ? GameSettings.DefaultLevelSubstituteReward : item.LevelSubstituteReward;
                }
                break;
            default:
                substitutedReward = item.LevelSubstituteReward == null ? GameSettings.DefaultLevelSubstituteReward : item.LevelSubstituteReward;
                break;
        }
        if (substitutedReward == null)
        {
            Debug.LogWarningFormat("No substitute reward for {0} {1} ({2}) ", reward.Type, reward.RewardParamString, reward.RewardParamInt);
            return;
        }
        switch (substitutedReward.Type)
        {
            case RewardType.Blood:
                Debug.LogFormat("Replaced reward {0} {1} ({2}) with {3} blood", reward.Type, reward.RewardParamString, reward.RewardParamInt, substitutedReward.RewardParamInt);
                totalBlood += substitutedReward.RewardParamInt;
                break;
            case RewardType.Tokens:
                Debug.LogFormat("Replaced reward {0} {1} ({2}) with {3} tokens", reward.Type, reward.RewardParamString, reward.RewardParamInt, substitutedReward.RewardParamInt);
                totalTokens += substitutedReward.RewardParamInt;
                break;
            default:
                Debug.LogFormat("Replaced reward {0} {1} ({2}) with {3} {4} ({5})", reward.Type, reward.RewardParamString, reward.RewardParamInt, substitutedReward.Type, substitutedReward.RewardParamString, substitutedReward.RewardParamInt);
                substitutedRewards.Add(substitutedReward);
                break;
        }
    }

    /// <summary>
    /// Maps each reward to transaction steps. Unlock clears the lock, GiftItem unlocks and adds
    /// RewardParamInt levels, UpgradeLevel adds levels, and Blood and Tokens adjust currency; other
    /// types add nothing. A reward for the trial weapon ends the trial by setting the field
    /// directly, so NotifyChange and ProcessWeapons do not run here.
    /// </summary>
    static GameTransaction processRewards(IEnumerable<Reward> rewards)
    {
        GameTransaction t = new GameTransaction();
        foreach (Reward r in rewards)
        {
            switch (r.Type)
            {
                case RewardType.Unlock:
                    t.SetLockStatus(r.RewardParamString, false);
                    if (sampledWeapon != null && r.RewardParamString == sampledWeapon.Id)
                    {
                        sampledWeapon.Locked = true;
                        sampledWeapon = null;
                    }
                    break;
                case RewardType.GiftItem:
                    t.SetLockStatus(r.RewardParamString, false);
                    t.AdjustLevel(r.RewardParamString, r.RewardParamInt);
                    if (sampledWeapon != null && r.RewardParamString == sampledWeapon.Id)
                    {
                        sampledWeapon.Locked = true;
                        sampledWeapon = null;
                    }
                    break;
                case RewardType.UpgradeLevel:
                    t.AdjustLevel(r.RewardParamString, r.RewardParamInt);
                    break;
                case RewardType.Blood:
                    t.BloodAdjustment(r.RewardParamInt);
                    break;
                case RewardType.Tokens:
                    t.TokenAdjustment(r.RewardParamInt);
                    break;
            }
        }
        return t;
    }
    /// <summary>
    /// Rebuilds both lists from scratch, so random picks reflect lock changes only after this runs.
    /// Only unlocked Weapon items with a nonzero weight are listed. The ranged list holds those
    /// among WP_NAILGUN, WP_REVOLVER and WP_BOOMSTICK.
    /// </summary>
    public static void ProcessWeapons()
    {
        unlockedWeapons = new List<WeaponInfo>();
        unlockedRangeWeapons = new List<WeaponInfo>();

        foreach (Item i in gameItems.Values.Where(item => item.Type == ItemType.Weapon))
        {
            if (!i.Locked)
            {
                WeaponInfo info = new WeaponInfo();
                info.weapon = i;

                info.weaponId = WeaponIdFromString(i.Id);

                info.relativeFrequency = frequencyForWeapon(i.Id);
                if (info.relativeFrequency > 0)
                {
                    unlockedWeapons.Add(info);
                    switch (i.Id)
                    {
                        case "WP_NAILGUN":
                        case "WP_REVOLVER":
                        case "WP_BOOMSTICK":
                            unlockedRangeWeapons.Add(info);
                            break;
                    }
                }                
            }
        }
    }
    /// <summary>
    /// One-shot flag: SampleWeapon reads it and sets it false, so each true value allows one
    /// sampling attempt.
    /// </summary>
    public static bool CanSample { get; set; }

    /// <summary>
    /// A preferred weapon forces sampling on and sets the chance to 1. Otherwise an attempt needs
    /// CanSample, ad trials enabled for the mission, an available sampling video and a roll within
    /// SampleAdChance.
    /// </summary>
    public static void SampleWeapon(Action<bool> callback = null, string preferWeapon = null)
    {
        float adChance = GameSettings.SampleAdChance;
        bool result = false;
        // sample for selected weapon
        if (!string.IsNullOrEmpty(preferWeapon))
        {
            adChance = 1;
            CanSample = true;
        }
        if (CanSample)
        {
            CanSample = false;
            if (EnableAdSampleWeapons && AdManager.HasSamplingVideo())
            {
                // Random.value can return 1, so a chance of 1 always passes.
                if (UnityEngine.Random.value <= adChance)
                {
                    List<Item> available = new List<Item>();

                    // first try selected weapon
                    if (!string.IsNullOrEmpty(preferWeapon))
                    {
                        Item temp = GetItem(preferWeapon);
                        if (temp.Locked)
                        {
                            available.Add(temp);
                        }
                    }

                    // Without a locked preferred weapon, the pool repeats entries to act as
                    // weights: revolver 3, boomstick 2, chainsaw 1. With all three locked, the
                    // revolver is picked 3 times in 6.
                    if (available.Count == 0)
                    {
                        //Weapons
                        Item        item = GetItem("WP_REVOLVER");
                        if (item.Locked)
                        {
                            available.Add(item);
                            available.Add(item);
                            available.Add(item);
                        }
                        item = GetItem("WP_BOOMSTICK");
                        if (item.Locked)
                        {
                            available.Add(item);
                            available.Add(item);
                        }
                        item = GetItem("WP_CHAINSAW");
                        if (item.Locked)
                        {
                            available.Add(item);
                        }
                    }
                    Item selectedItem = null;
                    if (available.Count > 0)
                    {
                        selectedItem = available[UnityEngine.Random.Range(0, available.Count)];
                    }
                    if (selectedItem != null)
                    {
                        // Only when the dialog is shown does the callback wait, and it then
                        // reports whether a weapon ended up on trial. Every other path reaches the
                        // callback(false) below.
                        result = true;
                        SampleDialog.Show(selectedItem, () =>
                        {
                            if (callback != null)
                            {
                                callback(SampledWeapon != null);
                            }
                        });
                    }
                }
            }
        }
        if (!result)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }

    public static Item OfferedWeapon
    {
        get
        {
            return offeredWeapon;
        }

        set
        {
            offeredWeapon = value;
        }

    }

    public static Item SampledWeapon
    {
        get
        {
            return sampledWeapon;
        }

        // Re-locks the previous trial weapon and unlocks the new one, notifying each. It then
        // rebuilds the weapon lists so the trial weapon can be drawn. Assigning null only ends the
        // current trial.
        set
        {
            if (sampledWeapon != null)
            {
                sampledWeapon.Locked = true;
                sampledWeapon.NotifyChange();
            }
            sampledWeapon = value;
            if (sampledWeapon != null)
            {
                sampledWeapon.Locked = false;
                sampledWeapon.NotifyChange();
            }
            ProcessWeapons();
        }
    }

    /// <summary>
    /// Relative weights for random weapon picks. A weight of 0, which WP_FISTS and unknown ids get,
    /// keeps a weapon out of the lists.
    /// </summary>
    static int frequencyForWeapon(string id)
    {
        switch (id)
        {
            case "WP_SPOON":
                return 8;
            case "WP_BOXCUTTER":
                return 8;
            case "WP_CROWBAR":
                return 4;
            case "WP_MACHETE":
                return 4;
            case "WP_CHAINSAW":
                return 2;
            case "WP_NAILGUN":
                return 8;
            case "WP_REVOLVER":
                return 4;
            case "WP_BOOMSTICK":
                return 2;
            case "WP_KANDARIAN_BLADE":
                return 1;
            default:
                return 0;
        }
    }
    public static bool IsMeleeWeapon(string id)
    {
        switch (id)
        {
            case "WP_FISTS":
            case "WP_BOXCUTTER":
            case "WP_CROWBAR":
            case "WP_MACHETE":
            case "WP_CHAINSAW":
                return true;
            default:
                return false;
        }
    }

    public static bool IsRangeWeapon(string id)
    {
        switch (id)
        {
            case "WP_NAILGUN":
            case "WP_REVOLVER":
            case "WP_BOOMSTICK":
            case "WP_KANDARIAN_BLADE":
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Unknown ids map to 1, the same value as WP_FISTS.
    /// </summary>
    public static int WeaponIdFromString(string id)
    {
        switch (id)
        {
            case "WP_FISTS":
                return 1;
            case "WP_BOXCUTTER":
                return 2;
            case "WP_CROWBAR":
                return 3;
            case "WP_MACHETE":
                return 4;
            case "WP_CHAINSAW":
                return 5;
            case "WP_NAILGUN":
                return 6;
            case "WP_REVOLVER":
                return 7;
            case "WP_BOOMSTICK":
                return 8;
            case "WP_KANDARIAN_BLADE":
                return 9;
        }
        return 1;
    }

    /// <summary>
    /// 10 to 12 map to the same strings as 6 to 8, so converting back gives 6 to 8. Any other
    /// unlisted number gives an empty string.
    /// </summary>
    public static string WeaponIdFromInt(int id)
    {
        switch (id)
        {
            case 1:
                return "WP_FISTS";
            case 2:
                return "WP_BOXCUTTER";
            case 3:
                return "WP_CROWBAR";
            case 4:
                return "WP_MACHETE";
            case 5:
                return "WP_CHAINSAW";
            case 6:
                return "WP_NAILGUN";
            case 7:
                return "WP_REVOLVER";
            case 8:
                return "WP_BOOMSTICK";
            case 9:
                return "WP_KANDARIAN_BLADE";
            case 10:
                return "WP_NAILGUN";
            case 11:
                return "WP_REVOLVER";
            case 12:
                return "WP_BOOMSTICK";
        }
        return string.Empty;
    }
}
