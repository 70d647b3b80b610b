// Stand-in for NGUI's UIButtonColor: a selected button is shown hovered.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal, Hover, Pressed, Disabled
	}

	public State state;

	void OnSelect(bool isSelected)
	{
		state = isSelected ? State.Hover : State.Normal;
	}
}
