// Stand-in for NGUI's UITexture.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public Rect uvRect;
}
