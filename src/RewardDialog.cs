/*
 * Shows the rewards just granted, one line each: the daily reward with its day, or the rewards of
 * a gift or mission. Closing it runs the close action. Without the window in the scene the close
 * action runs at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RewardDialog : WindowBase
{
	public Text Title;
	public Text Rewards;

	public static void ShowDailyReward(int day, Reward reward, Action onClose)
	{
		show("Day " + day, new Reward[] { reward }, onClose);
	}

	public static void ShowRewards(IEnumerable<Reward> rewards, Action onClose)
	{
		show("Rewards", rewards, onClose);
	}

	static void show(string title, IEnumerable<Reward> rewards, Action onClose)
	{
		RewardDialog dialog = GetWindow("RewardDialog") as RewardDialog;
		if(!dialog)
		{
			onClose();
			return;
		}
		dialog.Title.text = title;
		dialog.Rewards.text = string.Join("\n", rewards.Select(describe));
		dialog.ShowWindow(onClose);
	}

	static string describe(Reward r)
	{
		switch(r.Type)
		{
		case RewardType.Blood:
			return "+" + r.RewardParamInt + " blood";
		case RewardType.Tokens:
			return "+" + r.RewardParamInt + " tokens";
		case RewardType.Unlock:
			return "Unlocked " + r.RewardParamString;
		case RewardType.MultiReward:
			return string.Join("\n", r.RewardParamArray.Select(describe));
		default:
			return r.RewardParamString + " +" + r.RewardParamInt;
		}
	}

	public void OnCloseButton()
	{
		UISounds.ButtonClick();
		HideWindow(true);
	}

	protected override void onCancelWindow()
	{
		OnCloseButton();
	}
}
