/*
 * Keeps the player's mission progress: the current mission set, which missions are complete, and
 * the lucky charms used, which missions count.
 */
using System.Collections.Generic;

public static class MissionManager
{
    public static int CurrentMissionSet;
    public static Dictionary<int, bool> CompletedMissions = new Dictionary<int, bool>();
    public static List<string> CharmsUsed = new List<string>();

    public static void NotifyCharm(string id)
    {
        CharmsUsed.Add(id);
    }

    public static void SetMissionComplete(int mission, bool complete)
    {
        CompletedMissions[mission] = complete;
    }
}
