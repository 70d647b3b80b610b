// Stand-in for NGUI's UICamera: the selection, submit keys and pad navigation along UIKeyNavigation.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme
	{
		Mouse, Touch, Controller
	}

	public interface INGUIInput
	{
		float GetAxis(string axisName);
	}

	public bool useMouse = true;
	public KeyCode submitKey0;
	public KeyCode submitKey1;

	public static ControlScheme currentScheme = ControlScheme.Mouse;
	public static System.Action<GameObject> onSelectionChanged;
	public static INGUIInput inputProvider;
	public static bool disableInput;
	static GameObject mSelected;

	float lastX, lastY;

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if(mSelected == value)
				return;
			Notify(mSelected, "OnSelect", false);
			mSelected = value;
			Notify(value, "OnSelect", true);
			if(onSelectionChanged != null)
				onSelectionChanged(value);
		}
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if(go)
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	static float Axis(string axisName)
	{
		return inputProvider != null ? inputProvider.GetAxis(axisName) : Input.GetAxis(axisName);
	}

	void Update()
	{
		if(disableInput)
			return;
		if(Input.GetKeyDown(submitKey0) || Input.GetKeyDown(submitKey1))
			Notify(mSelected, "OnClick", null);

		// The game's bindings name the stick's axes Horiz and Vert; a move counts once as it leaves rest.
		float x = Axis("Horiz");
		float y = Axis("Vert");
		UIKeyNavigation nav = mSelected ? mSelected.GetComponent<UIKeyNavigation>() : null;
		GameObject next = null;
		if(nav && System.Math.Abs(lastX) < 0.5f && System.Math.Abs(x) >= 0.5f)
			next = x > 0f ? nav.onRight : nav.onLeft;
		else if(nav && System.Math.Abs(lastY) < 0.5f && System.Math.Abs(y) >= 0.5f)
			next = y > 0f ? nav.onUp : nav.onDown;
		if(next)
			selectedObject = next;
		lastX = x;
		lastY = y;
	}
}
