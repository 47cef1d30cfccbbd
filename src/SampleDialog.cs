/*
 * Offers a locked weapon on trial for a sampling video. Taking it charges a SampleAd price and, once
 * the video is watched, puts the weapon on trial; declining or cancelling leaves it locked. Either
 * way the window hides and the close action runs. Without the window in the scene nothing is
 * offered and the close action runs at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SampleDialog : WindowBase
{
	public Text ItemName;

	Item item;

	public static void Show(Item item, Action onClose)
	{
		SampleDialog dialog = GetWindow("SampleDialog") as SampleDialog;
		if(!dialog)
		{
			onClose();
			return;
		}
		dialog.item = item;
		dialog.ItemName.GetComponent<I2.Loc.Localize>().Term = item.Name;
		dialog.ShowWindow(onClose);
	}

	public void OnTakeButton()
	{
		UISounds.ButtonClick();
		Price price = new Price();
		price.Type = PriceType.SampleAd;
		price.Quantity = "0";
		GameData.Buy(price, (success) => {
			if(success)
				GameData.SampledWeapon = item;
			HideWindow(success);
		});
	}

	public void OnDeclineButton()
	{
		UISounds.Back();
		HideWindow(false);
	}

	protected override void onCancelWindow()
	{
		OnDeclineButton();
	}
}
