// Stand-in for the console's trophy service: a trophy set that the host sizes, awards and trophy info.
namespace Sony.NP
{
	public enum ErrorCode
	{
		NP_OK, NP_ERR_NOT_FOUND
	}

	public class Messages
	{
		public class PluginMessage
		{
		}
	}

	public class Trophies
	{
		public class TrophyData
		{
			public int trophyId;
			public bool unlocked;
		}

		public delegate void MessageHandler(Messages.PluginMessage msg);

		public static event MessageHandler OnGotTrophyInfo;

		static TrophyData[] trophies = new TrophyData[0];

		public static ErrorCode AwardTrophy(int trophyId)
		{
			if(trophyId < 0 || trophyId >= trophies.Length)
				return ErrorCode.NP_ERR_NOT_FOUND;
			trophies[trophyId].unlocked = true;
			return ErrorCode.NP_OK;
		}

		public static TrophyData[] GetCachedTrophyData()
		{
			return trophies;
		}

		// Host side: the title's trophy set, all locked.
		public static void SetTrophyCount(int count)
		{
			trophies = new TrophyData[count];
			for(int i = 0; i < count; i++)
				trophies[i] = new TrophyData { trophyId = i };
		}

		// Host side: the service answers a request for trophy info.
		public static void DeliverTrophyInfo()
		{
			if(OnGotTrophyInfo != null)
				OnGotTrophyInfo(new Messages.PluginMessage());
		}
	}
}
