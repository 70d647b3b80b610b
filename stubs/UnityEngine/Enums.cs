// Stand-ins for the Unity engine's KeyCode, SystemLanguage and SendMessageOptions, with the values the game names.
namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Space, E, H, Q, JoystickButton0, JoystickButton1, JoystickButton4, JoystickButton5
	}

	public enum SystemLanguage
	{
		English
	}

	public enum SendMessageOptions
	{
		RequireReceiver, DontRequireReceiver
	}
}
