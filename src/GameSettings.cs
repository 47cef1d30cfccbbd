/*
 * The game's settings, kept on the backend and filled by GameAccount when the account loads.
 */
public static class GameSettings
{
    public static Reward[] DailyRewards = new Reward[0];
    public static Reward DefaultUnlockSubstituteReward;
    public static Reward DefaultLevelSubstituteReward;
    public static float SampleAdChance;
    public static int SpellEnabledMission;
    public static int ReviveAdsEnabledMission;
    public static int SampleAdsEnabledMission;
    public static int LikeAdEnabledMission;
    public static bool DebugMode;
    public static string HelpURL;
}
