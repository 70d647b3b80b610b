/*
 * Holds a world's PSN leaderboard names; the daily index defaults to -1.
 */
using UnityEngine;

public class WorldInfoDetails_PSN : PlatformWorldInfoDetails
{
	public int dailyLeaderboardIndex = -1;
	public string dailyLeaderboard;
	public string allTimeLeaderboard;
}
