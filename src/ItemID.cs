/// <summary>
/// The unlockable items. NGUIScreen_Badge takes the names containing "Decal" and casts their
/// positions, so the values stay the default 0..n-1.
/// </summary>
public enum ItemID
{
	Feature_BadgeArea2,
	Decal_Star,
	Decal_Bolt,
	Decal_Skull,
	Decal_Sun
}
