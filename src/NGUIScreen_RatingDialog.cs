using UnityEngine;

public delegate void GenericRatingDialogMessage(float value);

public class NGUIScreen_RatingDialog : NGUIScreen_Base
{
	public UILabel titleLabel;
	public UISlider slider;
	public GameObject okButton;
	public GameObject cancelButton;

	float minValue;
	float maxValue;
	GenericRatingDialogMessage onOK;
	GenericDialogMessage onCancel;

	void Awake()
	{
		UIEventListener.Get(okButton).onClick = OnClickOK;
		UIEventListener.Get(cancelButton).onClick = OnClickCancel;
	}

	/// <summary>
	/// The slider runs from minValue to maxValue in the given steps; 0 steps leaves it continuous.
	/// </summary>
	public void DoDialog(string title, float startValue, float minValue, float maxValue, int steps, GenericRatingDialogMessage onOK, GenericDialogMessage onCancel)
	{
		titleLabel.text = title;
		this.minValue = minValue;
		this.maxValue = maxValue;
		this.onOK = onOK;
		this.onCancel = onCancel;
		slider.numberOfSteps = steps;
		slider.value = (startValue - minValue) / (maxValue - minValue);
		gameObject.SetActive(true);
	}

	void OnClickOK(GameObject button)
	{
		float value = minValue + slider.value * (maxValue - minValue);
		gameObject.SetActive(false);
		if(onOK != null)
		{
			onOK(value);
		}
	}

	void OnClickCancel(GameObject button)
	{
		CloseAndCall(onCancel);
	}
}
