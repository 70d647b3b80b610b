/// <summary>
/// The base of each platform's leaderboard details for one world.
/// </summary>
public class PlatformWorldInfoDetails
{
}
