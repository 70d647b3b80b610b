// Stand-in for the cInput key binding asset: each action's two keys, and axes handed on to the engine.
using System.Collections.Generic;
using UnityEngine;

public static class cInput
{
	static Dictionary<string, string[]> bindings = new Dictionary<string, string[]>();

	public static void SetKey(string action, string primary, string secondary)
	{
		bindings[action] = new string[] { primary, secondary };
	}

	// input is 1 for the primary key, 2 for the secondary.
	public static string GetText(string action, int input)
	{
		return bindings[action][input - 1];
	}

	public static KeyCode String2Key(string keyName)
	{
		KeyCode key;
		return System.Enum.TryParse(keyName, out key) ? key : KeyCode.None;
	}

	public static float GetAxis(string axisName)
	{
		return Input.GetAxis(axisName);
	}
}
