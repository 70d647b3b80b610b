/*
 * Drives the NGUI layer: it tracks a game-state value, fires named UI "code events" by sending
 * OnClick to scene objects, and manages which widget holds controller focus. Focus is kept in a
 * static field that NGUI's selection callback updates. It is saved and restored through a
 * selection stack around dialogs, and tied to a stack of open screens that picks a default
 * selection. Update switches between mouse and controller modes from pointer and axis movement.
 * Init wires the selection callback, input provider and key bindings; Start calls it only when no
 * GameState exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUIManager : MonoBehaviour 
{

	public NGUIScreen_ObjectivesPanel	screen_Objectives;
	public NGUIScreen_GameOver			screen_GameOver;
	public NGUIScreen_Worlds			screen_Worlds;
	public NGUIScreen_RelayInvite		screen_Invite;
	public NGUIScreen_Options			screen_Options;
	public NGUIScreen_Launch			screen_Launch;
	public NGUIScreen_Leaderboards		screen_Leaderboards;
	public NGUIScreen_Editor			screen_Editor;
	public NGUIScreen_Player			screen_Player;

	GameObject gameOverPanelAnimRoot;
	/// <summary>
	/// Panel hidden on every state change; Init points it at the game-over screen and only
	/// GS_GameOver reassigns it.
	/// </summary>
	GameObject activePanelRoot;
	UICamera sceneUICamera;
	public GameObject relayInfoPrefab;
	bool relayInfoInitialized = false;
	public GameObject runInfoPrefab;
	
	/// <summary>
	/// Set by DoScreenHighlight and cleared by EndScreenHighlight.
	/// </summary>
	public static bool isShowingHighlight = false;
	/// <summary>
	/// Pointer position at the last move larger than 5 pixels; Update measures new motion from
	/// here.
	/// </summary>
	Vector3 lastRecordedMousePos = Vector3.zero;
	/// <summary>
	/// Axis values from the previous change; any difference, however small, switches to controller
	/// mode.
	/// </summary>
	float lastRecordedXAxis,lastRecordedYAxis;
	
	/// <summary>
	/// Button that MonitorSelectionLock keeps selected; null means no lock and ends that coroutine.
	/// </summary>
	GameObject lockedButtonSelection = null;
	/// <summary>
	/// Holds only the colliders LockSelectionToButton turned off, so buttons that were already
	/// disabled stay disabled after unlocking.
	/// </summary>
	private List<Collider> lockedButtonTempDisabledColliders = new List<Collider>();
	/// <summary>
	/// Saved UIKeyNavigation targets of the locked button, in the order left, right, up, down.
	/// </summary>
	private GameObject[] lockedButtonKeyDirections = new GameObject[] { null, null, null, null };
	
	/// <summary>
	/// True between ActivateStandardUIDialog and DeactivateStandardUIDialog; while set, Update
	/// clears any controller selection each frame.
	/// </summary>
	private static bool standardDialogActive = false;

	public static bool IsStandardDialogActive
	{
		get{ return standardDialogActive; }
	}
	
	/// <summary>
	/// Init sets this to false, after which mouse motion no longer leaves controller mode and
	/// UICamera.useMouse stays off.
	/// </summary>
	private bool useMouse = true;
	
	private GameState mGame;
	
	// State Vars
	[System.NonSerialized]
	public CurrentGameState	mCurrentState = CurrentGameState.GS_Unititialized;
	/// <summary>
	/// With no GameState, Update applies this value through NotifyStateChange whenever it differs
	/// from mCurrentState, so editing it drives the state.
	/// </summary>
	public CurrentGameState TestState = CurrentGameState.GS_Unititialized; 
	
	private bool initialized = false;
	
	// Static Vars
	public static int NGUILayerIndex = 0;
	
	/// <summary>
	/// Tokens in localized strings that SetupSpecialInputStrings replaces with the UI code of the
	/// bound button.
	/// </summary>
	public static string BTN_MENUBACK_STRING = "[BTN_MENUBACK]";
	public static string BTN_MENUACTION_STRING = "[BTN_MENUACTION]";
	public static string BTN_ACTION_STRING = "[BTN_ACTION]";
	public static string BTN_MENUPAGELEFT_STRING = "[BTN_MENUPAGELEFT]";
	public static string BTN_MENUPAGERIGHT_STRING = "[BTN_MENUPAGERIGHT]";
	
	public Texture2D defaultLevelTexture;

	public GameObject LeaderboardScreen;
	public NGUIScreen_GenericDialog dialogScreen;
	public NGUIScreen_RatingDialog ratingDialogScreen;
	public NGUIScreen_ShareDialog shareDialogScreen;
	public NGUIScreen_Login loginScreen;
	public NGUIScreen_GameHud gameHUD;

	public UILabel			userWorldMsg_WorldName;
	public UILabel			userWorldMsg_Author;
	
	/// <summary>
	/// Last seen screen size; a mismatch makes Update broadcast NotifyResolutionChange once per
	/// change.
	/// </summary>
	int mLastScreenWidth = 0;
	int mLastScreenHeight = 0;
	
	public GameObject hintHighlight_Parent;
	public GameObject hintHighlight_Scale;
	public GameObject hintHighlight_CircleParent;
	public GameObject hintHighlight_Ok;
	public UILabel hintHighlight_Text;
	public UITexture circleTex;
	
	/// <summary>
	/// Screen to reactivate on the next switch to GS_LaunchScreen; cleared after use.
	/// </summary>
	public static GameObject returnToMenuActiveScreen = null;
	
	// ----------------------------------------------------------------------------
	public static NGUIManager Instance() 
	{
		// Resolved lazily by looking up the object named "NGUICamera"; if that object is missing,
		// the error below is logged and null is returned.
		if (m_Singleton == null) 
		{
			GameObject NGUICamera = GameObject.Find("NGUICamera");
			m_Singleton = NGUICamera ? NGUICamera.GetComponent(typeof(NGUIManager)) as NGUIManager : null;
			
			if(!m_Singleton)
			{
				Debug.LogError("There needs to be one active NGUIManager script on a GameObject in your scene.");
			}

		}
		
		return m_Singleton;
	}
	/// <summary>
	/// Cache for Instance(); Unity's overloaded null test treats a destroyed manager as null, so
	/// the lookup runs again.
	/// </summary>
	private static NGUIManager m_Singleton;
	// ----------------------------------------------------------------------------
	
	
	
	void Start () 
	{
		// Init and English strings are loaded from here only when no GameState exists; otherwise
		// Start does not call Init.
		if(GameState.Instance() == null)
		{
			Init();
			Debug.LogWarning("Couldn't find game instance, so loading strings.");
			StringManager.LoadStrings(SystemLanguage.English);
		}
		
		lastRecordedMousePos = Input.mousePosition;	
	}
	
	
		
	public static GameObject lastKeyboardSelectedObject = null;	
	void Update() 
	{
		if(!mGame && (mCurrentState != TestState))
		{
			NotifyStateChange(TestState);
		}
		
		if(Screen.width != mLastScreenWidth || Screen.height != mLastScreenHeight)
		{
			BroadcastMessage("NotifyResolutionChange",SendMessageOptions.DontRequireReceiver);
			mLastScreenWidth = Screen.width;
			mLastScreenHeight = Screen.height;
		}
		
		// While a standard dialog is up, any selection is moved into lastKeyboardSelectedObject
		// and cleared.
		if(standardDialogActive && SelectedObject())
		{
			Debug.LogWarning("Standard dialog activated. This should be handled better.");
			lastKeyboardSelectedObject = SelectedObject();
			SetSelectedObject(null);
		}

		if(Debug.isDebugBuild && !GameState.Instance() && Input.GetKeyUp(KeyCode.H))
		{
			DoScreenHighlight(screen_Objectives.objectivesCenterObj,"Test Hint!",true,.6f);
		}
		
		// Keeps the latest non-null selection; SetControllerModeEnabled and PushSelectedObject
		// fall back to it.
		GameObject curSel = SelectedObject();
		if(curSel != null)
			lastKeyboardSelectedObject = curSel;

		// Figure out whether to use controller 
		if((Input.mousePosition - lastRecordedMousePos).magnitude > 5f && useMouse)
		{
			// The reference point moves on every large motion, but mouse mode is entered only more
			// than 5 seconds after level load.
			lastRecordedMousePos = Input.mousePosition;
			if(Time.timeSinceLevelLoad > 5f)
			{
				SetControllerModeEnabled(false);
			}
		}
		
		// Handle joystick input
		float newXAxis = RTSInput.GetAxis("Horiz");
		float newYAxis = RTSInput.GetAxis("Vert");
		
		// Any change in either axis, including a return to zero, switches to controller mode.
		if( newXAxis != lastRecordedXAxis ||
			newYAxis != lastRecordedYAxis)
			{
				lastRecordedYAxis = newYAxis;
				lastRecordedXAxis = newXAxis;
				SetControllerModeEnabled(true);
			}
	}
	
	
	
	public void OnLeaderboards_Dismissed()
	{
		LeaderboardScreen.SetActive(false);
	}
	
	public GameObject GetRunInfoPrefab()
	{
		// On first use the relay prefab is hidden and unparented so it stays out of the UI
		// hierarchy.
		if(!relayInfoInitialized)
		{
			relayInfoPrefab.SetActive(false);
			relayInfoPrefab.transform.parent = null;
			relayInfoInitialized = true;
		}
		return runInfoPrefab;
	}
	
	/// <summary>
	/// Checks only the generic dialog, unlike DialogIsActive, which also counts the rating dialog;
	/// logs an error and returns false when no manager is found.
	/// </summary>
	public static bool DrawingDialog()
	{
		if(!Instance())
		{
			Debug.LogError("Couldn't find NGUI Instance!");
			return false;
		}
		
		if(Instance().dialogScreen.gameObject.activeInHierarchy)
		{
			return true;	
		}

		return false;
	}	
	
	public void Init()
	{
		// Repeat calls return at once.
		if(initialized)
			return;
		
		// Mouse input is turned off and the cursor locked, leaving controller and keyboard
		// navigation as the input path.
		UICamera cam = gameObject.GetComponent(typeof(UICamera)) as UICamera;
		Debug.Log("Disabling Mouse for PSN");
		useMouse = false;
		
		// Input
		Screen.lockCursor = true;

		cam.useMouse = useMouse;
		
		SetNGUIKeyInputs();
		
		NGUILayerIndex = gameObject.layer;
		
		// Get root anchor
		Transform ra = GameObject.Find("RootAnchor").transform;
		
		if(!screen_GameOver)
		{
			screen_GameOver 	= GameObject.Find("Screen_GameOver").GetComponent(typeof(NGUIScreen_GameOver)) as NGUIScreen_GameOver;
		}
		// Pointing the panel root at the game-over screen makes the first NotifyStateChange hide
		// it.
		activePanelRoot		= screen_GameOver.gameObject;

		// Every active child of RootAnchor is hidden, so each screen starts off until a state
		// event or caller shows it.
		for( int i = 0; i < ra.childCount; i++)
		{
			Transform t = ra.GetChild(i);
			if(t.gameObject.activeSelf)
				t.gameObject.SetActive(false);
		}
	
		
		mGame = GameState.Instance();
		if(!mGame)
		{
			NotifyStateChange(TestState);
			NGUIManager.Instance().screen_Launch.DoStartupInit();
		}
		
		Transform camTrans = gameObject.transform;
		// Checks this object, then each ancestor, and keeps the first UICamera found.
		while(!sceneUICamera && camTrans)
		{
			sceneUICamera = camTrans.gameObject.GetComponent(typeof(UICamera)) as UICamera;
			camTrans = camTrans.transform.parent;
		}
		
		// From here on, NGUI selection changes update controllerSelectedObject through
		// NotifyNGUIChangedSelection.
		UICamera.onSelectionChanged = NotifyNGUIChangedSelection;
		initialized = true;

		UICamera.inputProvider = new RTSNGUIInput();
	}


	public class RTSNGUIInput : UICamera.INGUIInput
	{
		public float GetAxis( string axisName)
		{
			return RTSInput.GetAxis( axisName);
		}
	}


	public void SetNGUIKeyInputs()
	{
		StartCoroutine(SetNGUIInputs());
	}
	
	/// <summary>
	/// Waits one frame, then sets the UICamera submit keys to the first and second bindings of
	/// MenuAction.
	/// </summary>
	IEnumerator SetNGUIInputs()
	{
		yield return null;
		UICamera cam = gameObject.GetComponent(typeof(UICamera)) as UICamera;
		
		cam.submitKey0 = cInput.String2Key(cInput.GetText("MenuAction",1));
		cam.submitKey1 = cInput.String2Key(cInput.GetText("MenuAction",2));
	}
	
	public Player Player()
	{
		return mGame ? mGame.mPlayer : null;
	}
	
	/// <summary>
	/// Runs in a fixed order: hide the previous panel, fire the old state's cleanup event, then the
	/// new state's activation event. Setting the same state again fires both; with no GameState,
	/// GS_Playing to GS_Playing fires GameHud_Deactivate and then GameHud_Activate.
	/// </summary>
	public void NotifyStateChange(CurrentGameState newState)
	{
		CurrentGameState oldState = mCurrentState;
		mCurrentState = newState;
		
		// Only GS_GameOver gives activePanelRoot a new value, so other states only hide the
		// previous panel.
		if(activePanelRoot != null)
			activePanelRoot.SetActive(false);
		
		if(newState == CurrentGameState.GS_GameOver)
		{
			activePanelRoot	= screen_GameOver.gameObject;	
			// mGame is captured in Init, so this tests whether a GameState existed then.
			if(!mGame)
			{
				ActivateCodeEvent("DeathScreen_Activate");
			}
		}

		// Cleanup event(s) for state
		switch(oldState)
		{
			case CurrentGameState.GS_LaunchScreen:
				ActivateCodeEvent("DeactivateLaunchScreen");
				break;
				case CurrentGameState.GS_GameOver:
				ActivateCodeEvent("DeathScreen_Deactivate");
				break;
			case CurrentGameState.GS_Playing:
				ActivateCodeEvent("GameHud_Deactivate");
				break;
		default:
			break;
				
		}
		// Any event(s) to be called for this state
		switch(newState)
		{
			case CurrentGameState.GS_LaunchScreen:
				ActivateCodeEvent("ActivateLaunchScreen");
				// A stored screen is shown once and then forgotten.
				if(returnToMenuActiveScreen)
				{
					returnToMenuActiveScreen.SetActive(true);
					returnToMenuActiveScreen = null;
				}
				break;
			case CurrentGameState.GS_Playing:
				// HUD activation fires only without a GameState, while its deactivation above
				// fires in every case.
				if(!GameState.Instance())
				{
					ActivateCodeEvent("GameHud_Activate");
				}
				break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Clears any pending HUD action press, saves the current selection on the selection stack,
	/// fires the dialog event and sets the flag; DeactivateStandardUIDialog restores the selection
	/// and clears the flag.
	/// </summary>
	public static void ActivateStandardUIDialog()
	{
		if(RaceTheSunHUD.Instance())
		{
			RaceTheSunHUD.Instance().bPendingActionPress = false;
		}
		PushSelectedObject();
		ActivateCodeEvent("ActivateStandardDialog");
		standardDialogActive = true;
	}

	public static void DeactivateStandardUIDialog()
	{
		PopSelectedObject();
		ActivateCodeEvent("DeactivateStandardDialog");
		standardDialogActive = false;
	}

	/// <summary>
	/// GameObject.Find sees only active objects; the first UILabel under the match gets the text,
	/// and a missing widget is ignored.
	/// </summary>
	public static void UpdateLabel(string widgetName, string labelVal)
	{
		GameObject widget = GameObject.Find(widgetName);
		
		if(widget)
		{
			widget.GetComponentInChildren<UILabel>().text = labelVal;
		}
	}
	
	/// <summary>
	/// Iterates from the end; Destroy takes effect only after the frame, so DetachChildren empties
	/// the hierarchy immediately and callers see zero children at once.
	/// </summary>
	static public void DeleteAllChildren(GameObject o)
	{
		for( int i = o.transform.childCount - 1; i >= 0; i-- )
		{
			Destroy(o.transform.GetChild(i).gameObject);
		}
		o.transform.DetachChildren();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a hidden or missing name does nothing.
	/// SendMessage without DontRequireReceiver logs an error when the object has no OnClick
	/// handler.
	/// </summary>
	public static void ActivateCodeEvent(string objName)
	{
		GameObject activateObject = GameObject.Find(objName);
		if(activateObject)
		{
			activateObject.SendMessage("OnClick");
		}
	}
	
	/// <summary>
	/// Pins controller focus to one button: its key navigation is saved and cleared, a coroutine
	/// reselects it every frame, and the colliders of all other enabled buttons under this manager
	/// are turned off. A button without UIKeyNavigation is ignored.
	/// </summary>
	public void LockSelectionToButton(GameObject button)
	{
		UIKeyNavigation keyNav = button.GetComponent(typeof(UIKeyNavigation)) as UIKeyNavigation;
		if(keyNav)
		{
			// Cache
			lockedButtonKeyDirections[0] = keyNav.onLeft;
			lockedButtonKeyDirections[1] = keyNav.onRight;
			lockedButtonKeyDirections[2] = keyNav.onUp;
			lockedButtonKeyDirections[3] = keyNav.onDown;
			
			keyNav.onLeft = null;
			keyNav.onRight = null;
			keyNav.onUp = null;
			keyNav.onDown = null;
			
			lockedButtonSelection = button;
			
			SetSelectedObject(button);
			StartCoroutine(MonitorSelectionLock());
			
			// Passing false skips inactive buttons.
			UIButton[] buttons = GetComponentsInChildren<UIButton>(false);
			foreach(UIButton b in buttons)
			{
				Collider col = b.collider;
				if(b.gameObject != button && col && col.enabled)
				{
					col.enabled = false;
					lockedButtonTempDisabledColliders.Add(col);
				}
			}
		}
	}
	
	/// <summary>
	/// Restores the saved navigation and re-enables the collected colliders; clearing
	/// lockedButtonSelection ends MonitorSelectionLock on its next frame. Does nothing without a
	/// lock.
	/// </summary>
	public void UnlockButtonSelection()
	{
		if(lockedButtonSelection)
		{
			UIKeyNavigation keyNav = lockedButtonSelection.GetComponent(typeof(UIKeyNavigation)) as UIKeyNavigation;
			keyNav.onLeft = lockedButtonKeyDirections[0];
			keyNav.onRight = lockedButtonKeyDirections[1];
			keyNav.onUp = lockedButtonKeyDirections[2];
			keyNav.onDown = lockedButtonKeyDirections[3];
			
			lockedButtonSelection = null;
			foreach(Collider col in lockedButtonTempDisabledColliders)
			{
				col.enabled = true;
			}
			lockedButtonTempDisabledColliders.Clear();
		}
	}
	
	/// <summary>
	/// The selection is read every frame, and forced back to the locked button until unlocked.
	/// </summary>
	IEnumerator MonitorSelectionLock()
	{
		while(lockedButtonSelection != null)
		{
			if(controllerSelectedObject != lockedButtonSelection)
			{
				SetSelectedObject(lockedButtonSelection);
			}
			
			yield return null;
		}
	}
	
	public bool DialogIsActive()
	{
		return dialogScreen.gameObject.activeInHierarchy || ratingDialogScreen.gameObject.activeInHierarchy;
	}
	
	
	public void Dialog(string title, string message, DialogType type, GenericDialogMessage onOK = null, GenericDialogMessage onCancel = null, GenericDialogMessage onNo = null)
	{
		dialogScreen.DoDialog(title, message, type, onOK, onCancel, onNo);
	}
	
	public void DialogWithInput(string title, string message, bool showOK, bool showCancel, StringDialogMessageValidate onOK, GenericDialogMessage onCancel)
	{
		dialogScreen.DoDialogWithInput(title, message, showOK, showCancel, onOK, onCancel);
	}
	
	/// <summary>
	/// Hides the generic, rating, login and options screens; the share dialog is left as it is.
	/// </summary>
	public void DialogClose()
	{
		dialogScreen.gameObject.SetActive(false);
		ratingDialogScreen.gameObject.SetActive(false);
		loginScreen.gameObject.SetActive(false);
		screen_Options.gameObject.SetActive(false);
	}
	
	public void RatingDialog(string title, float startValue, float minValue, float maxValue, int steps = 0, GenericRatingDialogMessage onOK = null, GenericDialogMessage onCancel = null)
	{
		ratingDialogScreen.DoDialog(title, startValue, minValue, maxValue, steps, onOK, onCancel);
	}
	
	public void ShareDialog(string title, string inputText, Texture2D texture, GenericDialogMessage onShare = null, GenericDialogMessage onCancel = null)
	{
		shareDialogScreen.DoDialog(title, inputText, texture, onShare, onCancel);
	}
	
	public void OnPlayerPanelExit()
	{
		BroadcastMessage("OnPlayerPanelDismissed",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Labels are filled only when both are assigned, but the activation event fires in every case.
	/// </summary>
	public void UserWorldMsg_Activate(string worldName, string authorName)
	{
		if(userWorldMsg_WorldName && userWorldMsg_Author)
		{
			userWorldMsg_WorldName.text = worldName;
			userWorldMsg_Author.text = authorName;
		}
		ActivateCodeEvent("UserWorldMsg_Activate");
	}
	
	public void UserWorldMsg_Deactivate()
	{
		ActivateCodeEvent("UserWorldMsg_Deactivate");
	}
	
	/// <summary>
	/// Converts the target's world position into the overlay's local space with z flattened, then
	/// sizes the circle by widening the texture's UV rect. With circleSize 0.6, theSize is 0.15 and
	/// invSize about 6.67, so the rect runs from about -2.83 to 3.83. The texture then fills 0.15
	/// of the quad, which the 4x scale makes 0.6 of the unscaled size.
	/// </summary>
	public void DoScreenHighlight(GameObject targetObj, string hintText, bool showOKButton, float circleSize)
	{
		hintHighlight_Parent.SetActive(true);
		hintHighlight_Parent.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		// Assigned rather than added, so repeated highlights leave a single OK handler.
		UIEventListener.Get(hintHighlight_Ok).onClick =  OnClickHintOK;
		
		Vector3 worldTarg = targetObj.transform.position;
		
		Vector3 parentLocal = hintHighlight_Parent.transform.InverseTransformPoint(worldTarg);
		parentLocal.z = 0f;
		hintHighlight_CircleParent.transform.localPosition = parentLocal;
		
		isShowingHighlight = true;
		
		float scaleAmount = 4f;
		
		float theSize = circleSize;
	
		theSize/=scaleAmount;
		
		float invSize = 1.0f/theSize;
		
		circleTex.uvRect = new Rect(-invSize/2f + .5f,-invSize/2f + .5f,invSize,invSize);
		
		hintHighlight_Scale.transform.localScale = new Vector3(scaleAmount,scaleAmount,1f);
		
		hintHighlight_Ok.SetActive(showOKButton);
		hintHighlight_Text.text = hintText;
		
		// Without the OK button the selection is unchanged and the overlay stays up until
		// EndScreenHighlight is called.
		if(showOKButton)
		{
			SetSelectedObject(hintHighlight_Ok);
		}
	}
	
	/// <summary>
	/// Fires the same event as DeactivateStandardUIDialog but leaves standardDialogActive and the
	/// selection stack untouched.
	/// </summary>
	public void EndScreenHighlight()
	{
		hintHighlight_Parent.SetActive(false);
		isShowingHighlight = false;
		ActivateCodeEvent("DeactivateStandardDialog");
	}

	public void OnClickHintOK(GameObject obj)
	{
		EndScreenHighlight();
	}

	public void ActivateBrassMonkeyDialog()
	{
		ActivateCodeEvent("BrassMonkeyInfo_Activate");
		
		StartCoroutine(KillBrassMonkeyLogo());
	}
	
	IEnumerator KillBrassMonkeyLogo()
	{
		yield break;
	}
	
	public void BrassMonkey_GetApp()
	{
		RaceTheSunHUD.Instance ().DoOpenURL("http://www.playbrassmonkey.com");
	}
	
	/// <summary>
	/// Builds each token's UI code from the action's first binding and the first joystick name, or
	/// kb when none is listed, then reprocesses all strings so they show the new codes.
	/// </summary>
	public void SetupSpecialInputStrings()
	{
		string menuAction = cInput.GetText("MenuAction",1);
		string menuBack = cInput.GetText("MenuBack",1);
		string action = cInput.GetText("Action",1);
		string menuLeft = cInput.GetText("MenuPageLeft",1);
		string menuRight = cInput.GetText("MenuPageRight",1);
		
		string curControllerString = "kb";
		string[] controllers = Input.GetJoystickNames();
		if(controllers.Length > 0)
		{
			curControllerString = controllers[0];
		}
		
		StringManager.SetKeyReplacement(BTN_MENUBACK_STRING, Platform.GetButtonUICodeForController(curControllerString,BTN_MENUBACK_STRING,menuBack));
		StringManager.SetKeyReplacement(BTN_MENUACTION_STRING, Platform.GetButtonUICodeForController(curControllerString,BTN_MENUACTION_STRING,menuAction));
		StringManager.SetKeyReplacement(BTN_ACTION_STRING, Platform.GetButtonUICodeForController(curControllerString,BTN_ACTION_STRING,action));
		StringManager.SetKeyReplacement(BTN_MENUPAGELEFT_STRING, Platform.GetButtonUICodeForController(curControllerString, BTN_MENUPAGELEFT_STRING, menuLeft));
		StringManager.SetKeyReplacement(BTN_MENUPAGERIGHT_STRING, Platform.GetButtonUICodeForController(curControllerString, BTN_MENUPAGERIGHT_STRING, menuRight));
		
		StringManager.ProcessStringReplacements();
	}
	
	/// <summary>
	/// Acts when the requested mode differs from NGUI's scheme, or when enabling with nothing
	/// selected. Enabling restores the last keyboard selection if allowed and otherwise
	/// auto-selects on the top screen; disabling shows the cursor and clears the selection. The
	/// UICamera mouse flag is on only when disabling while useMouse is true.
	/// </summary>
	public void SetControllerModeEnabled(bool enabled)
	{
		bool isEnabled = UICamera.currentScheme == UICamera.ControlScheme.Controller;
		if(enabled != isEnabled || (enabled && SelectedObject() == null))
		{
			Screen.showCursor = !enabled;
			UICamera cam = Instance().gameObject.GetComponent(typeof(UICamera)) as UICamera;
			cam.useMouse = (!enabled && useMouse);
			
			if(!enabled)
			{
				SetSelectedObject(null);
			}
			else
			{
				UICamera.currentScheme = UICamera.ControlScheme.Controller;
				// The old selection comes back only if it is still active and sits under the
				// topmost screen, or no screen is open; otherwise that screen picks its own default.
				if(lastKeyboardSelectedObject && lastKeyboardSelectedObject.activeInHierarchy && (!NGUIManager.TopMostScreen() || lastKeyboardSelectedObject.transform.IsChildOf(NGUIManager.TopMostScreen().transform)))
				{
					SetSelectedObject(lastKeyboardSelectedObject);
				}
				else
				{
					DoAutoSelect();
				}
			}
		}
	}
	
	public void DoAutoSelect()
	{
		if(screenStack.Count > 0)
		{
			TopMostScreen().DoAutoSelectObject();
		}
	}
	
	/// <summary>
	/// Controller focus as this class tracks it; only SetSelectedObject and
	/// NotifyNGUIChangedSelection write it.
	/// </summary>
	private static GameObject controllerSelectedObject = null;
	
	/// <summary>
	/// Entries may be null or destroyed; PopSelectedObject skips those.
	/// </summary>
	private static Stack<GameObject> selectionStack = new Stack<GameObject>();
	
	/// <summary>
	/// Falls back to the last keyboard selection, which can itself be null and is then pushed as
	/// null.
	/// </summary>
	public static void PushSelectedObject()
	{
		GameObject curSel = SelectedObject();
		Debug.Log("Push selected object", curSel);
		
		if(curSel == null)
		{
			curSel = lastKeyboardSelectedObject;
		}
		
		selectionStack.Push(curSel);
	}
	
	public static GameObject SelectedObject()
	{
		return controllerSelectedObject;
	}
	
	/// <summary>
	/// Every call forces the Controller scheme, even with null. If the object is already NGUI's
	/// selection and its button colour is not in Hover, OnSelect(true) is sent directly so its
	/// highlight shows.
	/// </summary>
	public static void SetSelectedObject(GameObject selected)
	{
		controllerSelectedObject = selected;
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		if(selected != null && selected == UICamera.selectedObject)
		{
			UIButtonColor bColor = selected.GetComponent(typeof(UIButtonColor)) as UIButtonColor;
			if(bColor && bColor.state != UIButtonColor.State.Hover)
			{
				UICamera.Notify(selected, "OnSelect", true);
			}
		}
		UICamera.selectedObject = selected;
	}
	
	public static void NotifyNGUIChangedSelection(GameObject selection)
	{
		
		// If we're ever selecting something thats not a keyboard item, it's not good
		if(!selection || selection.GetComponent(typeof(UIKeyNavigation)) != null)
		{
			controllerSelectedObject = selection;
		}
		else
		{
			controllerSelectedObject = null;
		}
	}
	
	/// <summary>
	/// Pops until an entry that still exists and is active is found and selects it; skipped entries
	/// are discarded. If the stack empties, the top screen auto-selects. While the manager is
	/// missing or inactive, the stack is left as is.
	/// </summary>
	public static void PopSelectedObject()
	{
		if(Instance() && Instance().gameObject.activeInHierarchy)
		{
			bool found = false;
			while(selectionStack.Count > 0)
			{
				GameObject test = selectionStack.Pop();
				if(test && test.activeInHierarchy)
				{
					SetSelectedObject(test);
					found = true;
					break;
				}
			}
			
			if(found == false)
			{
				Instance().DoAutoSelect();
			}
		}
	}
	
	/// <summary>
	/// Open screens, newest on top; the objectives screen is never pushed.
	/// </summary>
	static Stack<NGUIScreen_Base> screenStack = new Stack<NGUIScreen_Base>();
	/// <summary>
	/// Activation records the current selection on the previous top before pushing. Deactivation
	/// pops while the top is this screen, destroyed or inactive, telling each new top it is
	/// topmost. With A, B, C and C on top, deactivating B while C is active pops nothing; B goes
	/// when C closes and B is inactive.
	/// </summary>
	public static void NotifyScreenActivated(NGUIScreen_Base screen, bool activated)
	{
		if(screen == Instance().screen_Objectives)
		{
			return;
		}
		
		if(activated)
		{
			if(screenStack.Count > 0)
			{
				screenStack.Peek().RecordSelectedObject(SelectedObject());
			}
			screenStack.Push(screen);
		}
		else
		{
			while(screenStack.Count > 0)
			{
				NGUIScreen_Base top = screenStack.Peek();
				if(top == screen || top == null || !top.gameObject.activeInHierarchy)
				{
					screenStack.Pop();
					if(screenStack.Count > 0)
					{
						screenStack.Peek().NotifyBecameTopmost();
					}
				}
				else
				{
					break;
				}
			}
		}
		
	}
	
	public static NGUIScreen_Base TopMostScreen()
	{
		if(screenStack.Count > 0)
		{
			return screenStack.Peek();
		}
		return null;
	}
	
	/// <summary>
	/// Started by name so StopCoroutine can cancel a running debounce; each call restarts the full
	/// wait.
	/// </summary>
	public void DisableInputForTime(float forTime)
	{
		StopCoroutine("DebounceInput");
		StartCoroutine("DebounceInput",forTime);
	}
	
	/// <summary>
	/// Uses real time, so Time.timeScale has no effect; DisableInputForTime(0.5f) blocks NGUI input
	/// for at least half a second of wall-clock time.
	/// </summary>
	IEnumerator DebounceInput(float time)
	{
		UICamera.disableInput = true;
		float startTime = Time.realtimeSinceStartup;
		while((Time.realtimeSinceStartup - startTime) < time)
		{
			yield return null;
		}
		UICamera.disableInput = false;
	}
}
