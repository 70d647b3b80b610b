// Stand-in for NGUI's UIKeyNavigation: where the pad moves the selection from this object.
using UnityEngine;

public class UIKeyNavigation : MonoBehaviour
{
	public GameObject onLeft;
	public GameObject onRight;
	public GameObject onUp;
	public GameObject onDown;
}
