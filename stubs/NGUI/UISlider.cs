// Stand-in for NGUI's UISlider: a value from 0 to 1 that snaps to its steps when it has more than one.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public int numberOfSteps;
	float mValue;

	public float value
	{
		get { return numberOfSteps > 1 ? (float)System.Math.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set { mValue = System.Math.Clamp(value, 0f, 1f); }
	}
}
