using UnityEngine;

public class RaceTheSunHUD : MonoBehaviour
{
	public bool bPendingActionPress = false;

	private static RaceTheSunHUD m_Instance;

	public static RaceTheSunHUD Instance()
	{
		return m_Instance;
	}

	void Awake()
	{
		m_Instance = this;
	}

	public void DoOpenURL(string url)
	{
		Application.OpenURL(url);
	}
}
