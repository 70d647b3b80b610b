using UnityEngine;

public enum CurrentGameState
{
	GS_Unititialized,
	GS_LaunchScreen,
	GS_Playing,
	GS_GameOver
}

/// <summary>
/// The running game. With one in the scene the menu does not start itself, so this starts it.
/// </summary>
public class GameState : MonoBehaviour
{
	public Player mPlayer;
	public PlayerCurrentStats mStats = new PlayerCurrentStats();
	public PlayerStats mStatsLogic = new PlayerStats();

	private static GameState m_Instance;

	public static GameState Instance()
	{
		return m_Instance;
	}

	void Awake()
	{
		m_Instance = this;
	}

	void Start()
	{
		NGUIManager.Instance().Init();
		StringManager.LoadStrings(SystemLanguage.English);
		PSNTrophy.Init();
	}
}
