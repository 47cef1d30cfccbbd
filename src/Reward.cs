/*
 * A reward granted by the daily rewards, gifts and missions. RewardParamString names the item,
 * RewardParamInt is the amount or number of levels, and a MultiReward holds its parts in
 * RewardParamArray.
 */
public enum RewardType
{
    Unlock,
    UpgradeLevel,
    GiftItem,
    Blood,
    Tokens,
    MultiReward
}

public class Reward
{
    public RewardType Type;
    public int RewardParamInt;
    public string RewardParamString;
    public Reward[] RewardParamArray;
}
