/*
 * The spell book window. Shown after a run, closing it takes the game on to the cabin; shown from
 * the menu, closing it only hides it. Without the window in the scene it counts as closed at once.
 */
using UnityEngine;

public class SpellBook : WindowBase
{
	bool afterRun;

	public static void Show(bool afterRun)
	{
		SpellBook book = GetWindow("SpellBook") as SpellBook;
		if(!book)
		{
			if(afterRun)
				GameLoop.ExecuteCommand(GameCommand.EnterCabin);
			return;
		}
		book.afterRun = afterRun;
		book.ShowWindow();
	}

	public void OnCloseButton()
	{
		UISounds.Back();
		HideWindow(true);
	}

	protected override void onHide(bool success)
	{
		if(afterRun)
			GameLoop.ExecuteCommand(GameCommand.EnterCabin);
	}

	protected override void onCancelWindow()
	{
		OnCloseButton();
	}
}
