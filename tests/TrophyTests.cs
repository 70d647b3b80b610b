/*
 * Checks PSNTrophy awards against the Sony.NP trophy cache, which each test resets with Init and
 * SetTrophyCount before awarding. Unlocked lists the ids flagged as unlocked.
 */
using System.Linq;
using Sony.NP;
using Xunit;

public class TrophyTests
{
	static int[] Unlocked()
	{
		return Trophies.GetCachedTrophyData().Where(t => t.unlocked).Select(t => t.trophyId).ToArray();
	}

	[Fact]
	public void AwardsEveryTrophyOfTheTypeThatTheValueReaches()
	{
		PSNTrophy.Init();
		Trophies.SetTrophyCount(13);
		// A score of 1200000 is expected to unlock trophies 5 and 6 together.
		PSNTrophy.TryUnlockTrophies(PSNTrophyType.Score, 1200000);
		Assert.Equal(new[] { 5, 6 }, Unlocked());
	}

	[Fact]
	public void TrophyInfoStopsASecondAward()
	{
		PSNTrophy.Init();
		Trophies.SetTrophyCount(13);
		Trophies.AwardTrophy(12);
		Trophies.DeliverTrophyInfo();
		Trophies.SetTrophyCount(13);
		PSNTrophy.TryUnlockTrophies(PSNTrophyType.Clouds, 1);
		Assert.Empty(Unlocked());
	}

	[Fact]
	public void RefusedAwardIsLogged()
	{
		PSNTrophy.Init();
		// With only eight entries, the award is expected to fail and log NP_ERR_NOT_FOUND.
		Trophies.SetTrophyCount(8);
		string log = Host.Log(() => PSNTrophy.TryUnlockTrophies(PSNTrophyType.Perfect_Regions, 3));
		Assert.Contains("Error calling AwardTrophy: NP_ERR_NOT_FOUND", log);
	}
}
