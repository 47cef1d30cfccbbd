/*
 * The running game's parts that the HUD and the result window read: the player's event handler,
 * the run's counters, the causes of death and the pickup rule.
 */
using UnityEngine;

public static class RunningGame
{
	/// <summary>The player's event handler in the running scene, or null outside a run.</summary>
	public static vp_FPPlayerEventHandler EventHandler
	{
		get
		{
			return Object.FindObjectOfType<vp_FPPlayerEventHandler>();
		}
	}
}

public class RunningGameState : MonoBehaviour
{
	public int Distance;
	public int GameTime;
	public int Blooddrops;
	public int GameKills;
}

public enum DamageType
{
	None,
	Deadite,
	Hands,
	Trauma,
	Tree,
	Vine,
	Witch
}

public class WeaponPickup : MonoBehaviour
{
	/// <summary>Set while only ranged weapons are picked up; an empty weapon is then kept as it is.</summary>
	public static bool RangeOnly;
}
