// Stand-in for NGUI's UIEventListener: hands the object's clicks to a delegate.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if(onClick != null)
			onClick(gameObject);
	}
}
