using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text, read from Resources/Strings/&lt;language&gt;.txt as KEY=text lines. Tokens such as
/// [BTN_MENUACTION] in the text are replaced by what SetKeyReplacement gives them.
/// </summary>
public static class StringManager
{
	static Dictionary<string, string> rawStrings = new Dictionary<string, string>();
	static Dictionary<string, string> strings = new Dictionary<string, string>();
	static Dictionary<string, string> keyReplacements = new Dictionary<string, string>();

	public static void LoadStrings(SystemLanguage language)
	{
		TextAsset asset = Resources.Load("Strings/" + language) as TextAsset;
		rawStrings.Clear();
		foreach(string line in asset.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			if(split > 0)
			{
				rawStrings[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
			}
		}
		ProcessStringReplacements();
	}

	public static void SetKeyReplacement(string token, string text)
	{
		keyReplacements[token] = text;
	}

	public static void ProcessStringReplacements()
	{
		strings.Clear();
		foreach(KeyValuePair<string, string> raw in rawStrings)
		{
			string text = raw.Value;
			foreach(KeyValuePair<string, string> replacement in keyReplacements)
			{
				text = text.Replace(replacement.Key, replacement.Value);
			}
			strings[raw.Key] = text;
		}
	}

	public static string GetString(string key)
	{
		string text;
		return strings.TryGetValue(key, out text) ? text : key;
	}
}
