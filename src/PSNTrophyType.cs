public enum PSNTrophyType
{
	Level,
	Score,
	Apoc_Regions,
	Perfect_Regions,
	Tris_In_Air,
	Clouds
}
