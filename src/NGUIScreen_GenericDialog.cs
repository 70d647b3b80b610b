using UnityEngine;

public enum DialogType
{
	OK,
	OKCancel,
	YesNo,
	YesNoCancel
}

public delegate void GenericDialogMessage();
public delegate bool StringDialogMessageValidate(string text);

public class NGUIScreen_GenericDialog : NGUIScreen_Base
{
	public UILabel titleLabel;
	public UILabel messageLabel;
	public UIInput inputField;
	public GameObject okButton;
	public GameObject cancelButton;
	public GameObject noButton;

	GenericDialogMessage onOK;
	GenericDialogMessage onCancel;
	GenericDialogMessage onNo;
	StringDialogMessageValidate onValidate;

	void Awake()
	{
		UIEventListener.Get(okButton).onClick = OnClickOK;
		UIEventListener.Get(cancelButton).onClick = OnClickCancel;
		UIEventListener.Get(noButton).onClick = OnClickNo;
	}

	public void DoDialog(string title, string message, DialogType type, GenericDialogMessage onOK, GenericDialogMessage onCancel, GenericDialogMessage onNo)
	{
		bool yesNo = type == DialogType.YesNo || type == DialogType.YesNoCancel;
		Open(title, message, true, type == DialogType.OKCancel || type == DialogType.YesNoCancel, yesNo, null, onCancel);
		this.onOK = onOK;
		this.onNo = onNo;
	}

	public void DoDialogWithInput(string title, string message, bool showOK, bool showCancel, StringDialogMessageValidate onOK, GenericDialogMessage onCancel)
	{
		Open(title, message, showOK, showCancel, false, onOK, onCancel);
	}

	void Open(string title, string message, bool showOK, bool showCancel, bool showNo, StringDialogMessageValidate validate, GenericDialogMessage cancel)
	{
		titleLabel.text = title;
		messageLabel.text = message;
		okButton.SetActive(showOK);
		cancelButton.SetActive(showCancel);
		noButton.SetActive(showNo);
		inputField.value = "";
		inputField.gameObject.SetActive(validate != null);
		onValidate = validate;
		onCancel = cancel;
		onOK = null;
		onNo = null;
		gameObject.SetActive(true);
		DoAutoSelectObject();
	}

	// With an input field, the dialog stays open until the validator accepts the text.
	void OnClickOK(GameObject button)
	{
		if(onValidate == null || onValidate(inputField.value))
		{
			CloseAndCall(onOK);
		}
	}

	void OnClickCancel(GameObject button)
	{
		CloseAndCall(onCancel);
	}

	void OnClickNo(GameObject button)
	{
		CloseAndCall(onNo);
	}
}
