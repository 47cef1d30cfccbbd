/*
 * The modes a Menu window is shown in, the player's control schemes (the values Menu keeps in the
 * "InputType" PlayerPrefs key), and the build's identity shown in the settings menu.
 */
public enum MenuType
{
	Start,
	Setup,
	Settings,
	Paused,
	Credits
}

public enum InputType
{
	TiltControls = 0,
	TouchPad = 1
}

public static class Build
{
	// "Test" or "Release"
	public static string BuildType = "Test";
	public static string Version = "1.0";
	public static int BuildNumber = 1;
}

/// <summary>Keeps the control scheme that the player's input uses.</summary>
public static class UFPSInputManager
{
	public static InputType ControlType = InputType.TouchPad;

	public static void SetControlType(InputType type)
	{
		ControlType = type;
	}
}
