using UnityEngine;

public class NGUIScreen_ShareDialog : NGUIScreen_Base
{
	public UILabel titleLabel;
	public UIInput textInput;
	public UITexture picture;
	public GameObject shareButton;
	public GameObject cancelButton;

	GenericDialogMessage onShare;
	GenericDialogMessage onCancel;

	void Awake()
	{
		UIEventListener.Get(shareButton).onClick = OnClickShare;
		UIEventListener.Get(cancelButton).onClick = OnClickCancel;
	}

	public void DoDialog(string title, string inputText, Texture2D texture, GenericDialogMessage onShare, GenericDialogMessage onCancel)
	{
		titleLabel.text = title;
		textInput.value = inputText;
		picture.mainTexture = texture;
		this.onShare = onShare;
		this.onCancel = onCancel;
		gameObject.SetActive(true);
	}

	void OnClickShare(GameObject button)
	{
		CloseAndCall(onShare);
	}

	void OnClickCancel(GameObject button)
	{
		CloseAndCall(onCancel);
	}
}
