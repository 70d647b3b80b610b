/*
 * Keeps a fixed table of trophies, each tied to a stat type and a threshold, and awards a trophy
 * through the Sony NP plugin once a reported stat value reaches its threshold. Init must run
 * first: it fills the table and subscribes to trophy-info messages, and until then every unlock
 * call returns without doing anything. When cached trophy data arrives, the handler copies each
 * trophy's unlocked flag into the table by trophy id.
 */
using UnityEngine;

public class PSNTrophy
{
	private static PSNTrophy[] AllTrophies;

	private int trophyIndex;
	public PSNTrophyType StatType;
	public long UnlockValue;
	private bool Unlocked = false;

	static bool init = false;
	bool TryUnlockTrophy (long comparVal)
	{
		if (!init)
		{
			return false;
		}

		bool retVal = false;
		// Only trophies not yet marked unlocked are awarded. With UnlockValue 10, a value of 9 is
		// skipped, while 10 or 12 calls AwardTrophy.
		if (!Unlocked && comparVal >= UnlockValue)
		{
			Sony.NP.ErrorCode error = Sony.NP.Trophies.AwardTrophy(trophyIndex);
			if (error == Sony.NP.ErrorCode.NP_OK)
			{
				retVal = true;
			}
			else
				Debug.LogError("Error calling AwardTrophy: " + error);	
		}

		return retVal;
	}

	#region statics

	public static void TryUnlockTrophies (PSNTrophyType type, long value)
	{
		if (!init) return;

		foreach(PSNTrophy trophy in AllTrophies)
		{
			if (trophy.StatType == type)
			{
				trophy.TryUnlockTrophy(value);
			}
		}
	}

	public static void Init()
	{
		if (!init)
		{
			init = true;

			Debug.Log( "Populating PSN Trophies..." );
			PopulateTrophies();

			Sony.NP.Trophies.OnGotTrophyInfo += Trophies_OnGotTrophyInfo;
		}
	}

	static void PopulateTrophies()
	{
		// Each entry's array position equals its trophyIndex, which the info handler relies on
		// when it indexes AllTrophies by trophyId. The first entry leaves StatType and trophyIndex
		// at their default values.
		AllTrophies = new PSNTrophy[]
		{
			new PSNTrophy() {UnlockValue = 3},
			new PSNTrophy() {UnlockValue = 10, trophyIndex = 1},
			new PSNTrophy() {UnlockValue = 15, trophyIndex = 2},
			new PSNTrophy() {UnlockValue = 20, trophyIndex = 3},
			new PSNTrophy() {UnlockValue = 25, trophyIndex = 4},
			new PSNTrophy() {StatType = PSNTrophyType.Score, UnlockValue = 100000, trophyIndex = 5},
			new PSNTrophy() {StatType = PSNTrophyType.Score, UnlockValue = 1000000, trophyIndex = 6},
			new PSNTrophy() {StatType = PSNTrophyType.Score, UnlockValue = 5000000, trophyIndex = 7},
			new PSNTrophy() {StatType = PSNTrophyType.Apoc_Regions, UnlockValue = 4, trophyIndex = 8},
			new PSNTrophy() {StatType = PSNTrophyType.Perfect_Regions, UnlockValue = 3, trophyIndex = 9},
			new PSNTrophy() {StatType = PSNTrophyType.Perfect_Regions, UnlockValue = 6, trophyIndex = 10},
			new PSNTrophy() {StatType = PSNTrophyType.Tris_In_Air, UnlockValue = 50, trophyIndex = 11},
			new PSNTrophy() {StatType = PSNTrophyType.Clouds, UnlockValue = 1, trophyIndex = 12}
		};
	}

	public static void Trophies_OnGotTrophyInfo( Sony.NP.Messages.PluginMessage msg )
	{
		Debug.Log("OnGotTrophyInfo");
		Sony.NP.Trophies.TrophyData[] data = Sony.NP.Trophies.GetCachedTrophyData();
        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i].unlocked == true)
            {
                Sony.NP.ErrorCode error = Sony.NP.Trophies.AwardTrophy(data[i].trophyId);
                              
                if (error != Sony.NP.ErrorCode.NP_OK)
                {
                    Debug.LogError("Error calling AwardTrophy: " + error);
                }
            } 
			// Indexing by trophy id requires every reported id to fall within the table's 13
			// entries, 0 to 12.
			AllTrophies[data[i].trophyId].Unlocked = data[i].unlocked;
		}
	}

	#endregion
}
