using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine's part for the tests: a fresh scene, frames, clicks and the log.
public static class Host
{
	public static void Reset()
	{
		Engine.Clear();
		UICamera.currentScheme = UICamera.ControlScheme.Mouse;
		UICamera.disableInput = false;
		Input.SetJoystickNames();
		Input.SetAxis("Vert", 0f);
	}

	public static NGUIManager Start()
	{
		Reset();
		NGUIManager menu = MenuScene.Build();
		Frames(2);
		return menu;
	}

	public static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
			Engine.RunFrame();
	}

	public static void Click(GameObject button)
	{
		button.SendMessage("OnClick");
	}

	// Objects named after code events, each noting its name when it gets OnClick.
	public static List<string> Listen(params string[] names)
	{
		List<string> fired = new List<string>();
		foreach(string name in names)
			UIEventListener.Get(new GameObject(name)).onClick = go => fired.Add(go.name);
		return fired;
	}

	public static string Log(System.Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return log.ToString();
	}
}

// Hears what the menu broadcasts to its children.
public class Probe : MonoBehaviour
{
	public List<string> heard = new List<string>();

	void NotifyResolutionChange()
	{
		heard.Add("resolution");
	}

	void OnPlayerPanelDismissed()
	{
		heard.Add("panel");
	}
}
