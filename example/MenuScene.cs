using UnityEngine;

/// <summary>
/// The menu scene as the engine loads it: the NGUI camera with the menu manager and, under
/// RootAnchor, the screens, dialogs and hint highlight, with their inspector fields set.
/// </summary>
public static class MenuScene
{
	public static NGUIManager Build()
	{
		GameObject camera = new GameObject("NGUICamera");
		camera.SetActive(false);
		camera.layer = 8;
		camera.AddComponent<UICamera>();
		NGUIManager menu = camera.AddComponent<NGUIManager>();
		menu.TestState = CurrentGameState.GS_LaunchScreen;
		GameObject root = Child(camera, "RootAnchor");

		menu.screen_Objectives = AddScreen<NGUIScreen_ObjectivesPanel>(root, "Screen_Objectives");
		menu.screen_Objectives.objectivesCenterObj = Child(menu.screen_Objectives.gameObject, "Center");
		menu.screen_GameOver = AddScreen<NGUIScreen_GameOver>(root, "Screen_GameOver");
		menu.screen_Worlds = AddScreen<NGUIScreen_Worlds>(root, "Screen_Worlds");
		menu.screen_Invite = AddScreen<NGUIScreen_RelayInvite>(root, "Screen_Invite");
		menu.screen_Options = AddScreen<NGUIScreen_Options>(root, "Screen_Options");
		menu.screen_Leaderboards = AddScreen<NGUIScreen_Leaderboards>(root, "Screen_Leaderboards");
		menu.screen_Editor = AddScreen<NGUIScreen_Editor>(root, "Screen_Editor");
		menu.screen_Player = AddScreen<NGUIScreen_Player>(root, "Screen_Player");
		menu.loginScreen = AddScreen<NGUIScreen_Login>(root, "Screen_Login");
		menu.gameHUD = AddScreen<NGUIScreen_GameHud>(root, "GameHud");
		menu.LeaderboardScreen = Child(root, "Leaderboards");
		menu.relayInfoPrefab = Child(camera, "RelayInfo");
		menu.runInfoPrefab = Child(camera, "RunInfo");
		menu.userWorldMsg_WorldName = Child(root, "WorldName").AddComponent<UILabel>();
		menu.userWorldMsg_Author = Child(root, "Author").AddComponent<UILabel>();

		menu.screen_Launch = AddScreen<NGUIScreen_Launch>(root, "Screen_Launch");
		GameObject play = Button(menu.screen_Launch.gameObject, "Play");
		GameObject options = Button(menu.screen_Launch.gameObject, "Options");
		play.GetComponent<UIKeyNavigation>().onDown = options;
		options.GetComponent<UIKeyNavigation>().onUp = play;
		menu.screen_Launch.defaultSelectedObject = play;

		NGUIScreen_GenericDialog dialog = menu.dialogScreen = AddScreen<NGUIScreen_GenericDialog>(root, "Dialog");
		dialog.titleLabel = Child(dialog.gameObject, "Title").AddComponent<UILabel>();
		dialog.messageLabel = Child(dialog.gameObject, "Message").AddComponent<UILabel>();
		dialog.inputField = Child(dialog.gameObject, "Input").AddComponent<UIInput>();
		dialog.defaultSelectedObject = dialog.okButton = Button(dialog.gameObject, "OK");
		dialog.cancelButton = Button(dialog.gameObject, "Cancel");
		dialog.noButton = Button(dialog.gameObject, "No");

		NGUIScreen_RatingDialog rating = menu.ratingDialogScreen = AddScreen<NGUIScreen_RatingDialog>(root, "RatingDialog");
		rating.titleLabel = Child(rating.gameObject, "Title").AddComponent<UILabel>();
		rating.slider = Child(rating.gameObject, "Slider").AddComponent<UISlider>();
		rating.okButton = Button(rating.gameObject, "OK");
		rating.cancelButton = Button(rating.gameObject, "Cancel");

		NGUIScreen_ShareDialog share = menu.shareDialogScreen = AddScreen<NGUIScreen_ShareDialog>(root, "ShareDialog");
		share.titleLabel = Child(share.gameObject, "Title").AddComponent<UILabel>();
		share.textInput = Child(share.gameObject, "Text").AddComponent<UIInput>();
		share.picture = Child(share.gameObject, "Picture").AddComponent<UITexture>();
		share.shareButton = Button(share.gameObject, "Share");
		share.cancelButton = Button(share.gameObject, "Cancel");

		menu.hintHighlight_Parent = Child(root, "HintHighlight");
		menu.hintHighlight_Scale = Child(menu.hintHighlight_Parent, "Scale");
		menu.hintHighlight_CircleParent = Child(menu.hintHighlight_Scale, "Circle");
		menu.circleTex = menu.hintHighlight_CircleParent.AddComponent<UITexture>();
		menu.hintHighlight_Ok = Button(menu.hintHighlight_Parent, "OK");
		menu.hintHighlight_Text = Child(menu.hintHighlight_Parent, "Text").AddComponent<UILabel>();

		camera.SetActive(true);
		return menu;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.layer = parent.layer;
		child.transform.parent = parent.transform;
		return child;
	}

	public static GameObject Button(GameObject parent, string name)
	{
		GameObject button = Child(parent, name);
		button.AddComponent<UIButton>();
		button.AddComponent<UIKeyNavigation>();
		button.AddComponent<Collider>();
		return button;
	}

	static T AddScreen<T>(GameObject root, string name) where T : NGUIScreen_Base, new()
	{
		return Child(root, name).AddComponent<T>();
	}
}
