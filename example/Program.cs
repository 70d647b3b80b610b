using UnityEngine;

/// <summary>
/// Does the engine's part: loads the menu scene, runs its frames and gives the pad's input.
/// </summary>
public static class Program
{
	static NGUIManager menu;

	public static void Main()
	{
		menu = MenuScene.Build();
		UIEventListener.Get(GameObject.Find("Options")).onClick = go => menu.Dialog("Options", "Keep these options?", DialogType.OKCancel, () => Debug.Log("Options kept."), () => Debug.Log("Options cancelled."));
		Frames(3);
		Debug.Log("State: " + menu.mCurrentState + ", launch screen shown: " + menu.screen_Launch.gameObject.activeSelf);

		Debug.Log("The stick moves down, back, and down again.");
		foreach(float y in new float[] { -1f, 0f, -1f, 0f })
		{
			Input.SetAxis("Vert", y);
			Frames(1);
		}
		Debug.Log("Submit is pressed.");
		Input.PressKey(KeyCode.Return);
		Frames(1);
		Debug.Log("Dialog open: " + menu.DialogIsActive() + ", title: " + menu.dialogScreen.titleLabel.text);
		Debug.Log("Submit is pressed.");
		Input.PressKey(KeyCode.Return);
		Frames(1);
		Debug.Log("Dialog open: " + menu.DialogIsActive());
	}

	static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
		{
			Engine.RunFrame();
		}
		GameObject selected = NGUIManager.SelectedObject();
		Debug.Log("  scheme: " + UICamera.currentScheme + ", selected: " + (selected ? selected.name : "nothing"));
	}
}
