/// <summary>
/// The player's saved progress. A decal of -1 means none is on that wing.
/// </summary>
public class PlayerCurrentStats
{
	public int level = 1;
	public int leftDecal = -1;
	public int rightDecal = -1;
}
