// Stand-in for the Unity engine's Input: the host sets axes, key presses and the connected pads.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();
		static string[] joystickNames = new string[0];

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static string[] GetJoystickNames()
		{
			return joystickNames;
		}

		// Host side: what the player does before the next frame.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void PressKey(KeyCode key)
		{
			down.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			up.Add(key);
		}

		public static void SetJoystickNames(params string[] names)
		{
			joystickNames = names;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}
}
