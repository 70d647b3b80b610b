/// <summary>
/// The game's input: the default bindings are set the first time the class is used.
/// Each action has a keyboard key first and a pad button second.
/// </summary>
public static class RTSInput
{
	static RTSInput()
	{
		cInput.SetKey("MenuAction", "Return", "JoystickButton0");
		cInput.SetKey("MenuBack", "Escape", "JoystickButton1");
		cInput.SetKey("Action", "Space", "JoystickButton0");
		cInput.SetKey("MenuPageLeft", "Q", "JoystickButton4");
		cInput.SetKey("MenuPageRight", "E", "JoystickButton5");
	}

	public static float GetAxis(string axisName)
	{
		return cInput.GetAxis(axisName);
	}
}
