/*
 * Stand-in for the UFPS first-person framework: the player's event handler with the values and
 * activities the game's scripts use, and the damage handler with the cause of death. Registering
 * an object binds its OnStart_X and OnStop_X methods to activity X by name, as UFPS does.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class vp_Value<T>
{
	T value;
	public T Get() { return value; }
	public void Set(T v) { value = v; }
}

public class vp_Activity
{
	internal readonly List<Action> StartCallbacks = new List<Action>();
	internal readonly List<Action> StopCallbacks = new List<Action>();
	internal Action<object> OnStarting;
	public object Argument;
	public bool Active { get; private set; }

	public bool TryStart(object argument = null)
	{
		Argument = argument;
		Active = true;
		if (OnStarting != null)
			OnStarting(argument);
		foreach (Action a in StartCallbacks.ToArray())
			a();
		return true;
	}

	public void Stop()
	{
		if (!Active)
			return;
		Active = false;
		foreach (Action a in StopCallbacks.ToArray())
			a();
	}
}

/// <summary>
/// The player's event handler. Holding the weapon values itself, it stands in for the player's
/// weapons too: SetWeapon wields the weapon given and finishes on the next frame, and Attack
/// uses one round of its ammo.
/// </summary>
public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Value<int> CurrentWeaponIndex = new vp_Value<int>();
	public vp_Value<bool> CurrentWeaponWielded = new vp_Value<bool>();
	public vp_Value<int> CurrentWeaponAmmoCount = new vp_Value<int>();
	public vp_Value<int> CurrentWeaponMaxAmmoCount = new vp_Value<int>();
	public vp_Activity SetWeapon = new vp_Activity();
	public vp_Activity Attack = new vp_Activity();

	readonly Dictionary<object, List<Action>> bindings = new Dictionary<object, List<Action>>();

	public vp_FPPlayerEventHandler()
	{
		SetWeapon.OnStarting = (arg) =>
		{
			CurrentWeaponIndex.Set((int)arg);
			CurrentWeaponWielded.Set(true);
		};
		Attack.OnStarting = (arg) =>
		{
			if (CurrentWeaponAmmoCount.Get() > 0)
				CurrentWeaponAmmoCount.Set(CurrentWeaponAmmoCount.Get() - 1);
		};
	}

	void Update()
	{
		SetWeapon.Stop();
	}

	public void Register(object target)
	{
		Unregister(target);
		List<Action> bound = new List<Action>();
		bind(target, "SetWeapon", SetWeapon, bound);
		bind(target, "Attack", Attack, bound);
		bindings[target] = bound;
	}

	public void Unregister(object target)
	{
		List<Action> bound;
		if (!bindings.TryGetValue(target, out bound))
			return;
		foreach (vp_Activity activity in new[] { SetWeapon, Attack })
		{
			activity.StartCallbacks.RemoveAll(bound.Contains);
			activity.StopCallbacks.RemoveAll(bound.Contains);
		}
		bindings.Remove(target);
	}

	static void bind(object target, string name, vp_Activity activity, List<Action> bound)
	{
		Action start = find(target, "OnStart_" + name);
		Action stop = find(target, "OnStop_" + name);
		if (start != null) { activity.StartCallbacks.Add(start); bound.Add(start); }
		if (stop != null) { activity.StopCallbacks.Add(stop); bound.Add(stop); }
	}

	static Action find(object target, string method)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null)
				return (Action)Delegate.CreateDelegate(typeof(Action), target, m);
		}
		return null;
	}
}

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
	public DamageType DeathDamageType;
}
