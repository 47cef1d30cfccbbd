/*
 * Models a shop entry with its prices, upgrade bonuses, per-level stats and trial state. Price
 * turns its string quantity into blood or token costs and picks a display key. Item compares
 * CurrentLevel with TotalLevels and its arrays to choose the current price, bonus, property row
 * and ammo count. IsSampled ties an item to GameData.SampledWeapon, and NotifyChange invokes
 * OnItemChanged so listeners can refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
using GameSparks.Core;

[Serializable]
public struct Price
{
    public PriceType Type;
    public string Quantity;
    public string Id;

    /// <summary>
    /// Only Blood and Tokens prices produce a cost; every other type leaves both at zero. Quantity
    /// must parse as an int or int.Parse throws. Example: Type Tokens with Quantity "25" gives
    /// blood 0 and tokens 25.
    /// </summary>
    public void DeltaCurrency(out int blood, out int tokens)
    {
        blood = tokens = 0;
        switch (Type)
        {
            case PriceType.Blood:
                blood = int.Parse(Quantity);
                break;
            case PriceType.Tokens:
                tokens = int.Parse(Quantity);
                break;
        }
    }

    /// <summary>
    /// Returns a key rather than display text. Both ad price types share one key, a Quantity of
    /// exactly "0" gives the free key, and everything else gives the quantity key.
    /// </summary>
    public string DisplayText()
    {
        if (Type == PriceType.PaymentAd)
        {
            return "General/ADFREE";
        }
        if (Type == PriceType.SampleAd)
        {
            return "General/ADFREE";
        }
        if (Quantity == "0")
        {
            return "General/FREE";
        }
        return "General/QUANTITY";
    }
}
public class Bonus
{
    public string Type;
    public int Quantity;
}

public class Item
{
    public string Id;
    public string Name;
    public string Description;
    public int Quantity;
    public bool Locked;
    public string LockedDescription;
    public string UnlockedInMission;
    public Price? UnlockPrice;
    public Price? OfferPrice;
    public int TotalLevels;
    public int CurrentLevel;
    public ItemType Type;
    public Price[] Price;
    public int Rank;
    public Bonus[] Bonus;
    public string[] Properties;
    public int[,] PropertyValues;

    public int BloodPerKill;
    public int StartAmmo;
    public int AmmoUpgrade;

    public int Damage = 0;
    public int ProjectileDamage;
    public int Projectiles;
    public float Spread;
    public int[] BlockDamage;

    public Reward Reward;
    public Reward UnlockSubstituteReward;
    public Reward LevelSubstituteReward;

    public bool upgraded = false;
    public Action OnItemChanged;

    /// <summary>
    /// Setting this rebuilds Name and Description through GetText, so the "_UPGRADED" keys take
    /// effect at once.
    /// </summary>
    public bool Upgraded
    {
        get
        {
            return upgraded;
        }
        set
        {
            upgraded = value;
            GetText();
        }
    }

    public bool IsSampled
    {
        get
        {
            return GameData.SampledWeapon != null &&
                GameData.SampledWeapon.Id == this.Id;
        }
    }

    public void NotifyChange()
    {
        if (OnItemChanged != null)
        {
            OnItemChanged();
        }
    }
    /// <summary>
    /// Locked or trial items cost their UnlockPrice, or nothing if it is unset. Otherwise level 0
    /// uses the first price, and a maxed item has no price unless it is Transient, which keeps the
    /// last price. Levels in between index Price clamped to its end. Example: with 3 prices and
    /// TotalLevels 5, level 4 gives Price[2]; level 5 gives null, or Price[2] for a Transient item.
    /// </summary>
    public Price? GetPrice()
    {
        if (Locked || IsSampled)
        {
            if (UnlockPrice != null && UnlockPrice.HasValue)
            {
                return UnlockPrice.Value;
            }
            else
            {
                return null;
            }
        }
        if (Price == null || Price.Length == 0)
        {
            return null;
        }
        if (CurrentLevel == 0)
        {
            return Price[0];
        }
        if (TotalLevels == CurrentLevel)
        {
            if (Type == ItemType.Transient)
            {
                return Price[Price.Length - 1];
            }
            return null;
        }
        return Price[Math.Min(CurrentLevel, Price.Length - 1)];
    }

    public Bonus GetBonus()
    {
        if (Bonus == null || Bonus.Length == 0)
        {
            return null;
        }
        // Clamped so that levels past the array reuse the last bonus; with 2 bonuses, level 4
        // gives Bonus[1].
        return Bonus[Math.Min(CurrentLevel, Bonus.Length - 1)];
    }

    public string GetPropertyName(int i)
    {
        return ("ShopItems/" + Properties[i]);
    }

    public int[] GetPropertyValues()
    {
        if (PropertyValues != null)
        {
            // Rows are levels, and the last row holds the limits read by GetProperyLimits, so the
            // row used is CurrentLevel-1 kept between 0 and rows-2. Example: with 5 rows, level 0
            // or 1 gives row 0, level 3 gives row 2 and level 9 gives row 3.
            int l = Mathf.Max(0, CurrentLevel - 1);
            l = Mathf.Min(PropertyValues.GetLength(0) - 2, l);
            int[] values = new int[PropertyValues.GetLength(1)];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = PropertyValues[l, i];
            }
            return values;

        }
        return null;
    }

    public int[] GetProperyLimits()
    {
        if (PropertyValues != null)
        {
            // The last row is read as each property's maximum; GetPropertyValues never returns
            // this row.
            int l = PropertyValues.GetLength(0) - 1;
            int[] values = new int[PropertyValues.GetLength(1)];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = PropertyValues[l, i];
            }
            return values;
        }
        return null;
    }

    public int GetAmmo()
    {
        // Each level adds AmmoUpgrade on top of StartAmmo. With StartAmmo 10 and AmmoUpgrade 5,
        // level 2 gives 20. Level 0 or below returns StartAmmo.
        if (CurrentLevel > 0)
        {
            Debug.Log("Ammo for: " + Id + " (" + (StartAmmo + AmmoUpgrade * CurrentLevel) + ")");
            return StartAmmo + (AmmoUpgrade * CurrentLevel);
        }
        return StartAmmo;
    }

    public void GetText()
    {
        // Drops the first three characters of Id, so "WP_REVOLVER" yields the prefix
        // "ShopItems/REVOLVER" for the "_NAME", "_DESCRIPTION" and "_LOCKED_DESCRIPTION" keys.
        // Upgraded items add "_UPGRADED" to name and description only. Id must have at least three
        // characters.
        string prefix = "ShopItems/" + Id.Substring(3);
        string name = prefix + "_NAME";
        string description = prefix + "_DESCRIPTION";
        if (upgraded)
        {
            name += "_UPGRADED";
            description += "_UPGRADED";
        }
        Name = name;
        Description = description;
        LockedDescription = prefix + "_LOCKED_DESCRIPTION";        
    }

    public void Print()
    {
        Debug.LogWarning("Id: " + Id);
        Debug.LogWarning("Name: " + Name);
        Debug.LogWarning("Description: " + Description);
        Debug.LogWarning("Quantity: " + Quantity);
        Debug.LogWarning("Type: " + Type);

        if (Price != null)
        {
            for (int i = 0; i < Price.Length; i++)
            {
                PrintPrice(i, Price[i]);
            }
        }
        Debug.LogWarning("Locked: " + Locked);
        Debug.LogWarning("LockedDescription: " + LockedDescription);
        if (UnlockPrice != null && UnlockPrice.HasValue)
        {
            PrintPrice(UnlockPrice.Value);
        }
        Debug.LogWarning("TotalLevels: " + TotalLevels);
        Debug.LogWarning("CurrentLevel: " + CurrentLevel);

        if (Properties != null)
        {
            for (int i = 0; i < Properties.Length; i++)
            {
                Debug.LogWarning(i + " Property: " + Properties[i]);
            }
        }
        if (PropertyValues != null)
        {
            for (int i = 0; i < PropertyValues.GetLength(0); i++)
            {
                Debug.LogWarning("PropertyValues level " + i + ":\n");
                for (int j = 0; j < PropertyValues.GetLength(1); j++)
                {
                    Debug.LogWarning("\t" + j + ": " + PropertyValues[i, j]);
                }
            }
        }
    }

    public void PrintPrice(Price price)
    {
        Debug.LogWarning(" Price Type: " + price.Type);
        Debug.LogWarning(" Price: " + price.Quantity);
    }

    public void PrintPrice(int i, Price price)
    {
        Debug.LogWarning(i + " Price Type: " + price.Type);
        Debug.LogWarning(i + " Price: " + price.Quantity);
    }
}
