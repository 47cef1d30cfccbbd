/*
 * Asks the player a yes or no question named by a localisation term; the answer hides the window
 * and is passed on. Cancel answers no. Without the window in the scene the answer is no.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MessageDialog : WindowBase
{
	public Text Message;

	Action<bool> onAnswer;

	public static void Show(string term, Action<bool> onAnswer)
	{
		MessageDialog dialog = GetWindow("MessageDialog") as MessageDialog;
		if(!dialog)
		{
			onAnswer(false);
			return;
		}
		dialog.Message.GetComponent<I2.Loc.Localize>().Term = "MessageDialog/" + term;
		dialog.onAnswer = onAnswer;
		dialog.ShowWindow();
	}

	public void OnYesButton()
	{
		UISounds.ButtonClick();
		HideWindow(true);
	}

	public void OnNoButton()
	{
		UISounds.Back();
		HideWindow(false);
	}

	protected override void onHide(bool success)
	{
		onAnswer(success);
	}

	protected override void onCancelWindow()
	{
		OnNoButton();
	}
}
