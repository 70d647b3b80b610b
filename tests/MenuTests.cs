/*
 * Runs the menu scene through Host. Start resets the engine, builds the scene and runs two frames.
 * Each test then drives the menu with frames, Input values, clicks and direct calls, and checks
 * screens, selection, dialogs, hints and input strings. The tests share static state in UICamera,
 * NGUIManager's selection, Screen, Input and cInput, so each test begins with Start or Reset. A
 * test that changes a static that Reset leaves alone, such as Screen.width or a key binding, sets
 * it back before it ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuStartsOnItsOwn()
	{
		NGUIManager menu = Host.Start();
		UICamera cam = menu.GetComponent<UICamera>();
		Transform root = GameObject.Find("RootAnchor").transform;
		// Only the launch screen is expected active among RootAnchor's children.
		for(int i = 0; i < root.childCount; i++)
			Assert.Equal(root.GetChild(i) == menu.screen_Launch.transform, root.GetChild(i).gameObject.activeSelf);
		// With no pad named after Reset, the menu is still expected to lock the cursor, turn off
		// the camera's mouse and take Return and JoystickButton0 as submit keys.
		Assert.True(Screen.lockCursor);
		Assert.False(cam.useMouse);
		Assert.Equal(KeyCode.Return, cam.submitKey0);
		Assert.Equal(KeyCode.JoystickButton0, cam.submitKey1);
		Assert.Equal(CurrentGameState.GS_LaunchScreen, menu.mCurrentState);
		// Only the suffix is checked because the text before it follows the MenuAction binding:
		// Return gives "Return Select".
		Assert.EndsWith(" Select", StringManager.GetString("MENU_SELECT"));
		Assert.IsType<NGUIManager.RTSNGUIInput>(UICamera.inputProvider);
	}

	[Fact]
	public void StartsWithAGame()
	{
		Host.Reset();
		// Because a GameState with a player exists before the scene is built, the menu is expected
		// to skip the launch screen and stay in GS_Unititialized.
		GameState game = new GameObject("Game").AddComponent<GameState>();
		game.mPlayer = game.gameObject.AddComponent<Player>();
		NGUIManager menu = MenuScene.Build();
		// The trophy cache is filled before the frames so the unlock below has an entry to mark.
		Sony.NP.Trophies.SetTrophyCount(13);
		Host.Frames(2);
		Assert.False(menu.GetComponent<UICamera>().useMouse);
		Assert.False(menu.screen_Launch.gameObject.activeSelf);
		Assert.Equal(CurrentGameState.GS_Unititialized, menu.mCurrentState);
		Assert.Same(game.mPlayer, menu.Player());
		// Tris_In_Air at 50 is expected to unlock the entry at index 11.
		PSNTrophy.TryUnlockTrophies(PSNTrophyType.Tris_In_Air, 50);
		Assert.True(Sony.NP.Trophies.GetCachedTrophyData()[11].unlocked);
	}

	[Fact]
	public void StateChangesFireScreenEvents()
	{
		NGUIManager menu = Host.Start();
		List<string> fired = Host.Listen("DeactivateLaunchScreen", "ActivateLaunchScreen", "GameHud_Activate", "GameHud_Deactivate", "DeathScreen_Activate", "DeathScreen_Deactivate");
		GameObject saved = menu.screen_Options.gameObject;
		// The saved screen is expected to be active again on the return to the launch screen, and
		// the static is expected back at null.
		NGUIManager.returnToMenuActiveScreen = saved;
		// TestState plus one frame moves the menu to playing. This fires the launch screen's
		// deactivation, then the HUD's activation.
		menu.TestState = CurrentGameState.GS_Playing;
		Host.Frames(1);
		menu.NotifyStateChange(CurrentGameState.GS_GameOver);
		// The game over screen is switched on by hand so the test can see the return to the launch
		// screen switch it off.
		menu.screen_GameOver.gameObject.SetActive(true);
		menu.NotifyStateChange(CurrentGameState.GS_LaunchScreen);
		// The expected order follows the three changes: playing, then game over, which adds the
		// death screen, then the launch screen, which turns off the HUD and death screen before
		// reactivating the launch screen.
		Assert.Equal(new[] { "DeactivateLaunchScreen", "GameHud_Activate", "DeathScreen_Activate", "GameHud_Deactivate", "DeathScreen_Deactivate", "ActivateLaunchScreen" }, fired);
		Assert.False(menu.screen_GameOver.gameObject.activeSelf);
		Assert.True(saved.activeSelf);
		Assert.Null(NGUIManager.returnToMenuActiveScreen);
	}

	[Fact]
	public void FrameInputDrivesTheMenu()
	{
		NGUIManager menu = Host.Start();
		Probe probe = menu.gameObject.AddComponent<Probe>();
		// The width change across two frames is expected to reach the probe as exactly one
		// resolution broadcast. The width is then set back to 1280 for later tests.
		Screen.width = 1920;
		Host.Frames(2);
		Screen.width = 1280;
		Assert.Equal(new[] { "resolution" }, probe.heard);

		GameObject options = GameObject.Find("Options");
		bool clicked = false;
		UIEventListener.Get(options).onClick = go => clicked = true;
		UICamera.currentScheme = UICamera.ControlScheme.Mouse;
		// Pushing Vert down in mouse mode switches to the controller scheme and hides the cursor.
		// This first push only selects Play and does not yet move the selection.
		Input.SetAxis("Vert", -1f);
		Host.Frames(1);
		Assert.Equal(UICamera.ControlScheme.Controller, UICamera.currentScheme);
		Assert.False(Screen.showCursor);
		Assert.Equal("Play", NGUIManager.SelectedObject().name);
		// The axis returns to 0 for a frame so the next -1 counts as a new push and moves the
		// selection from Play to Options.
		Input.SetAxis("Vert", 0f);
		Host.Frames(1);
		Input.SetAxis("Vert", -1f);
		Host.Frames(1);
		Assert.Equal(options, NGUIManager.SelectedObject());
		// JoystickButton0 is the camera's second submit key, so pressing it should click the
		// selected Options button.
		Input.PressKey(KeyCode.JoystickButton0);
		Host.Frames(1);
		Assert.True(clicked);

		// Releasing H is expected to open the test hint.
		Input.ReleaseKey(KeyCode.H);
		Host.Frames(1);
		Assert.Equal("Test Hint!", menu.hintHighlight_Text.text);
		Assert.True(menu.hintHighlight_Parent.activeSelf);

		// With no screen open, the pad gives the focus back to the hint's OK button.
		menu.screen_Launch.gameObject.SetActive(false);
		// The scheme goes back to mouse and the axis to 0, so no stick push takes part in the
		// refocus checked below.
		UICamera.currentScheme = UICamera.ControlScheme.Mouse;
		Input.SetAxis("Vert", 0f);
		Host.Frames(1);
		Assert.Equal(menu.hintHighlight_Ok, NGUIManager.SelectedObject());
	}

	[Fact]
	public void ClosingAScreenGivesBackItsSelection()
	{
		NGUIManager menu = Host.Start();
		GameObject options = GameObject.Find("Options");
		// Options is selected while the launch screen is topmost. Closing the options screen is
		// expected to give it back, even though the selection was cleared in between.
		NGUIManager.SetSelectedObject(options);
		menu.screen_Options.gameObject.SetActive(true);
		Assert.Same(menu.screen_Options, NGUIManager.TopMostScreen());
		NGUIManager.SetSelectedObject(null);
		menu.screen_Options.gameObject.SetActive(false);
		Assert.Same(menu.screen_Launch, NGUIManager.TopMostScreen());
		Assert.Equal(options, NGUIManager.SelectedObject());

		// A selection set straight on UICamera to the leaderboard screen is expected to read as
		// null through SelectedObject, so SelectedObject does not simply pass through what
		// UICamera holds.
		UICamera.selectedObject = menu.LeaderboardScreen;
		Assert.Null(NGUIManager.SelectedObject());
	}

	[Fact]
	public void PopSkipsDeadAndHiddenSelections()
	{
		NGUIManager menu = Host.Start();
		GameObject play = GameObject.Find("Play");
		GameObject options = GameObject.Find("Options");
		GameObject doomed = MenuScene.Button(menu.screen_Launch.gameObject, "Doomed");
		// The stack is pushed options, play, options, doomed, so doomed is on top.
		foreach(GameObject selected in new[] { options, play, options, doomed })
		{
			NGUIManager.SetSelectedObject(selected);
			NGUIManager.PushSelectedObject();
		}
		// Destroy only takes effect at the end of a frame, so a frame runs before the pop. The
		// dead doomed entry is then skipped and options comes back.
		Object.Destroy(doomed);
		Host.Frames(1);
		NGUIManager.PopSelectedObject();
		Assert.Equal(options, NGUIManager.SelectedObject());
		// With options hidden, the next pop is expected to give play.
		options.SetActive(false);
		NGUIManager.PopSelectedObject();
		Assert.Equal(play, NGUIManager.SelectedObject());
	}

	[Fact]
	public void StandardDialogStashesTheSelection()
	{
		NGUIManager menu = Host.Start();
		RaceTheSunHUD hud = new GameObject("HUD").AddComponent<RaceTheSunHUD>();
		// The dialog is expected to clear the HUD's pending action press within a frame.
		hud.bPendingActionPress = true;
		List<string> fired = Host.Listen("ActivateStandardDialog", "DeactivateStandardDialog");
		GameObject play = GameObject.Find("Play");
		NGUIManager.SetSelectedObject(play);
		// Activation is expected to stash the selection and leave none, and deactivation to give
		// it back.
		NGUIManager.ActivateStandardUIDialog();
		Host.Frames(1);
		Assert.False(hud.bPendingActionPress);
		Assert.True(NGUIManager.IsStandardDialogActive);
		Assert.Null(NGUIManager.SelectedObject());
		NGUIManager.DeactivateStandardUIDialog();
		Assert.False(NGUIManager.IsStandardDialogActive);
		Assert.Equal(play, NGUIManager.SelectedObject());
		Assert.Equal(new[] { "ActivateStandardDialog", "DeactivateStandardDialog" }, fired);
	}

	[Fact]
	public void DialogsShowTheirButtonsAndCallBack()
	{
		NGUIManager menu = Host.Start();
		NGUIScreen_GenericDialog dialog = menu.dialogScreen;
		string result = "";
		// YesNo is expected to show OK and No but not Cancel or the input field. The third
		// callback is the one that No runs.
		menu.Dialog("Quit", "Really?", DialogType.YesNo, () => result = "yes", null, () => result = "no");
		Assert.True(NGUIManager.DrawingDialog());
		Assert.Equal("Really?", dialog.messageLabel.text);
		Assert.Equal(new[] { true, false, true, false }, new[] { dialog.okButton.activeSelf, dialog.cancelButton.activeSelf, dialog.noButton.activeSelf, dialog.inputField.gameObject.activeSelf });
		Host.Click(dialog.noButton);
		Assert.Equal("no", result);
		Assert.False(menu.DialogIsActive());

		// The callback's return value decides whether OK closes the dialog. Empty text returns
		// false and keeps it open, and "Ada" returns true and closes it.
		menu.DialogWithInput("Name", "Your name?", true, true, text => { result = text; return text != ""; }, null);
		Host.Click(dialog.okButton);
		Assert.True(menu.DialogIsActive());
		dialog.inputField.value = "Ada";
		Host.Click(dialog.okButton);
		Assert.Equal("Ada", result);
		Assert.False(menu.DialogIsActive());

		// OKCancel hides No, and the second callback answers Cancel.
		menu.Dialog("Save", "Save now?", DialogType.OKCancel, null, () => result = "cancel");
		Assert.False(dialog.noButton.activeSelf);
		Host.Click(dialog.cancelButton);
		Assert.Equal("cancel", result);
		menu.Dialog("Done", "Saved.", DialogType.OK);
		// DialogClose is expected to shut a dialog without any button click.
		menu.DialogClose();
		Assert.False(NGUIManager.DrawingDialog());
	}

	[Fact]
	public void DrawingDialogWithNoMenuIsFalse()
	{
		Host.Reset();
		// Reset builds no menu, so DrawingDialog is expected to answer false and log the lookup
		// failure.
		string log = Host.Log(() => Assert.False(NGUIManager.DrawingDialog()));
		Assert.Contains("Couldn't find NGUI Instance!", log);
	}

	[Fact]
	public void RatingDialogGivesAValueInSteps()
	{
		NGUIManager menu = Host.Start();
		float rated = 0f;
		// The range is 1 to 5 in five steps. The start value gives (3 - 1) / (5 - 1) = 0.5 on the
		// slider. Slider 0.8 maps to 1 + 0.8 × 4 = 4.2, and the nearest step is 4.
		menu.RatingDialog("Rate this world", 3f, 1f, 5f, 5, value => rated = value);
		Assert.Equal(0.5f, menu.ratingDialogScreen.slider.value);
		menu.ratingDialogScreen.slider.value = 0.8f;
		Host.Click(menu.ratingDialogScreen.okButton);
		Assert.Equal(4f, rated);
		Assert.False(menu.DialogIsActive());
	}

	[Fact]
	public void ShareDialogSharesOrCancels()
	{
		NGUIManager menu = Host.Start();
		NGUIScreen_ShareDialog share = menu.shareDialogScreen;
		Texture2D picture = new Texture2D();
		string result = "";
		menu.ShareDialog("Share", "My best run", picture, () => result = "shared", () => result = "cancelled");
		// Title, text and picture are expected to reach the share screen's label, input and
		// texture unchanged.
		Assert.Equal(new object[] { "Share", "My best run", picture }, new object[] { share.titleLabel.text, share.textInput.value, share.picture.mainTexture });
		Host.Click(share.shareButton);
		Assert.Equal("shared", result);
		Assert.False(share.gameObject.activeSelf);
	}

	[Fact]
	public void HintHighlightCirclesTheTarget()
	{
		NGUIManager menu = Host.Start();
		GameObject target = menu.screen_Objectives.objectivesCenterObj;
		// The target's z of 5 is expected to be dropped, so the circle sits at 10, 20, 0.
		target.transform.localPosition = new Vector3(10f, 20f, 5f);
		menu.DoScreenHighlight(target, "Look here", true, .6f);
		Vector3 circle = menu.hintHighlight_CircleParent.transform.localPosition;
		Assert.Equal(new[] { 10f, 20f, 0f }, new[] { circle.x, circle.y, circle.z });
		Assert.Equal(-2.8333f, menu.circleTex.uvRect.x, 3);
		Assert.Equal("Look here", menu.hintHighlight_Text.text);
		Assert.True(NGUIManager.isShowingHighlight);
		// The hint's OK button is expected to take the selection. Clicking it hides the hint and
		// clears isShowingHighlight.
		Assert.Equal(menu.hintHighlight_Ok, NGUIManager.SelectedObject());
		Host.Click(menu.hintHighlight_Ok);
		Assert.False(menu.hintHighlight_Parent.activeSelf);
		Assert.False(NGUIManager.isShowingHighlight);
	}

	[Fact]
	public void SelectionLockHoldsTheButton()
	{
		NGUIManager menu = Host.Start();
		GameObject play = GameObject.Find("Play");
		GameObject options = GameObject.Find("Options");
		// Locking to Play is expected to clear Play's down link and disable Options' collider. A
		// later selection of Options then snaps back to Play within a frame.
		menu.LockSelectionToButton(play);
		Assert.Null(play.GetComponent<UIKeyNavigation>().onDown);
		Assert.False(options.GetComponent<Collider>().enabled);
		NGUIManager.SetSelectedObject(options);
		Host.Frames(1);
		Assert.Equal(play, NGUIManager.SelectedObject());
		// Unlocking is expected to restore the down link to Options and re-enable the collider.
		menu.UnlockButtonSelection();
		Assert.Equal(options, play.GetComponent<UIKeyNavigation>().onDown);
		Assert.True(options.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void ButtonStringsShowTheBindings()
	{
		NGUIManager menu = Host.Start();
		menu.SetupSpecialInputStrings();
		Assert.Equal("Return Select", StringManager.GetString("MENU_SELECT"));
		// The strings are built when SetupSpecialInputStrings runs, so they keep Space after the
		// binding goes back to Return. Restoring Return keeps the default for later tests.
		cInput.SetKey("MenuAction", "Space", "JoystickButton0");
		menu.SetupSpecialInputStrings();
		cInput.SetKey("MenuAction", "Return", "JoystickButton0");
		Assert.Equal("Space Select", StringManager.GetString("MENU_SELECT"));
		// Once a pad is named, the page string is expected to use the L1 and R1 glyph codes.
		Input.SetJoystickNames("Pad");
		menu.SetupSpecialInputStrings();
		Assert.Equal("{L1} Previous page / Next page {R1}", StringManager.GetString("MENU_PAGES"));
	}

	[Fact]
	public void PlatformNamesKeysOrPadGlyphs()
	{
		// For a keyboard the key name passes through. For a pad, the menu-back code becomes the
		// circle glyph, while a code with no glyph falls back to the key name.
		Assert.Equal("Escape", Platform.GetButtonUICodeForController("kb", "[BTN_MENUBACK]", "Escape"));
		Assert.Equal("{circle}", Platform.GetButtonUICodeForController("Pad", "[BTN_MENUBACK]", "Escape"));
		Assert.Equal("F1", Platform.GetButtonUICodeForController("Pad", "[BTN_OTHER]", "F1"));
	}

	[Fact]
	public void SmallCallsDoTheirPart()
	{
		NGUIManager menu = Host.Start();
		Probe probe = menu.gameObject.AddComponent<Probe>();
		List<string> fired = Host.Listen("UserWorldMsg_Activate", "UserWorldMsg_Deactivate");
		GameObject score = MenuScene.Child(menu.screen_Launch.gameObject, "Score");
		UILabel value = MenuScene.Child(score, "Value").AddComponent<UILabel>();
		// The label is found through the object named Score and is expected on its Value child.
		NGUIManager.UpdateLabel("Score", "42");
		Assert.Equal("42", value.text);
		// The child count drops to 0 at once. The label is only destroyed at the end of the frame,
		// so it compares equal to null only after a frame.
		NGUIManager.DeleteAllChildren(score);
		Assert.Equal(0, score.transform.childCount);
		Host.Frames(1);
		Assert.True(value == null);

		menu.UserWorldMsg_Activate("Dunes", "Ada");
		menu.UserWorldMsg_Deactivate();
		Assert.Equal("Dunes by Ada", menu.userWorldMsg_WorldName.text + " by " + menu.userWorldMsg_Author.text);
		Assert.Equal(new[] { "UserWorldMsg_Activate", "UserWorldMsg_Deactivate" }, fired);

		Assert.Same(menu.runInfoPrefab, menu.GetRunInfoPrefab());
		Assert.False(menu.relayInfoPrefab.activeSelf);
		// Leaving the player panel is expected to broadcast the dismissal that the probe hears as
		// "panel".
		menu.OnPlayerPanelExit();
		Assert.Contains("panel", probe.heard);
		menu.LeaderboardScreen.SetActive(true);
		menu.OnLeaderboards_Dismissed();
		Assert.False(menu.LeaderboardScreen.activeSelf);
		// Start builds no GameState, so Player is expected to be null.
		Assert.Null(menu.Player());
	}

	[Fact]
	public void CompanionAppDialogAndLink()
	{
		NGUIManager menu = Host.Start();
		List<string> fired = Host.Listen("BrassMonkeyInfo_Activate");
		new GameObject("HUD").AddComponent<RaceTheSunHUD>();
		menu.ActivateBrassMonkeyDialog();
		Assert.Equal(new[] { "BrassMonkeyInfo_Activate" }, fired);
		// Getting the app is expected to print the link it opens to the console.
		Assert.Contains("Opening in the browser: http://www.playbrassmonkey.com", Host.Log(menu.BrassMonkey_GetApp));
	}

	[Fact]
	public void DisableInputForTimeRestarts()
	{
		NGUIManager menu = Host.Start();
		// A new call replaces the running timer. After 0.05 and then 60, input stays disabled past
		// 0.1 s, and a fresh 0.05 lets it come back. The sleeps advance the real clock behind
		// realtimeSinceStartup, while the frame time stays a fixed 1/60 s.
		menu.DisableInputForTime(0.05f);
		menu.DisableInputForTime(60f);
		System.Threading.Thread.Sleep(100);
		Host.Frames(1);
		Assert.True(UICamera.disableInput);
		menu.DisableInputForTime(0.05f);
		System.Threading.Thread.Sleep(100);
		Host.Frames(1);
		Assert.False(UICamera.disableInput);
	}
}
