/*
 * Carries out the moves between the menus and the game that the menus ask for, and keeps the last
 * command so that the scene can follow it.
 */
public enum GameCommand
{
	None,
	ShowIntro,
	ShowSetup,
	Resume,
	EnterCabin
}

public static class GameLoop
{
	public static GameCommand CurrentCommand = GameCommand.None;

	public static void ExecuteCommand(GameCommand command)
	{
		CurrentCommand = command;
		switch(command)
		{
		case GameCommand.ShowSetup:
			Menu.HideStartMenu();
			Menu.ShowSetupMenu();
			break;
		case GameCommand.ShowIntro:
			Menu.HideStartMenu();
			Menu.HideSetupMenu();
			Menu.HidePausedMenu();
			break;
		case GameCommand.Resume:
			Menu.HidePausedMenu();
			break;
		case GameCommand.EnterCabin:
			Menu.HidePausedMenu();
			ResultWindow.Hide();
			break;
		}
	}
}
