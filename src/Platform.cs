using System.Collections.Generic;

public static class Platform
{
	static Dictionary<string, string> padGlyphs = new Dictionary<string, string>()
	{
		{ NGUIManager.BTN_MENUACTION_STRING, "{cross}" },
		{ NGUIManager.BTN_ACTION_STRING, "{cross}" },
		{ NGUIManager.BTN_MENUBACK_STRING, "{circle}" },
		{ NGUIManager.BTN_MENUPAGELEFT_STRING, "{L1}" },
		{ NGUIManager.BTN_MENUPAGERIGHT_STRING, "{R1}" }
	};

	/// <summary>
	/// "kb" is the keyboard, which shows the key's name; a pad shows the font's glyph code for the button.
	/// </summary>
	public static string GetButtonUICodeForController(string controller, string token, string keyName)
	{
		string glyph;
		if(controller != "kb" && padGlyphs.TryGetValue(token, out glyph))
		{
			return glyph;
		}
		return keyName;
	}
}
