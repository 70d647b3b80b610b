/*
 * Drives the badge screen in a fresh scene, with a GameState whose level is set per test. Each
 * test clicks decal rows and checks the player's stats and each wing projector's _ShadowTex
 * texture. OpenBadgeScreen builds the screen inactive and wires every field before activating it.
 * Row reads the list populator's children by index, so the first row is 0.
 */
using UnityEngine;
using Xunit;

public class BadgeTests
{
	static NGUIScreen_Badge OpenBadgeScreen(bool rightWing, int level)
	{
		Host.Reset();
		GameState game = new GameObject("Game").AddComponent<GameState>();
		game.mStats.level = level;
		MenuScene.Build();
		// Runs one engine frame so the menu scene is processed before the badge screen exists.
		Host.Frames(1);
		GameObject screen = new GameObject("Badge");
		// The screen stays inactive until every field below is set, so its activation sees the
		// full setup.
		screen.SetActive(false);
		NGUIScreen_Badge badge = screen.AddComponent<NGUIScreen_Badge>();
		badge.isRightWing = rightWing;
		badge.leftWing = screen.AddComponent<Projector>();
		badge.rightWing = new GameObject("RightWing").AddComponent<Projector>();
		badge.lockedTexture = new Texture2D();
		badge.defaultTexture = new Texture2D();
		GameObject list = MenuScene.Child(screen, "List");
		list.AddComponent<UIGrid>();
		badge.availableBadgeList = list.AddComponent<NGUI_ListPopulator>();
		screen.SetActive(true);
		return badge;
	}

	static GameObject Row(NGUIScreen_Badge badge, int index)
	{
		return badge.availableBadgeList.transform.GetChild(index).gameObject;
	}

	[Fact]
	public void ListsDecalsAndAssignsOneToEachWing()
	{
		// Level 3 is expected to give four rows. The fourth shows LOCKED with the locked texture
		// and takes no clicks because it has no listener. The left wing starts on the default
		// texture.
		NGUIScreen_Badge badge = OpenBadgeScreen(false, 3);
		PlayerCurrentStats stats = GameState.Instance().mStats;
		Assert.Equal(4, badge.availableBadgeList.transform.childCount);
		Assert.Equal("Star", Row(badge, 0).GetComponentInChildren<UILabel>().text);
		Assert.Equal("LOCKED", Row(badge, 3).GetComponentInChildren<UILabel>().text);
		Assert.Same(badge.lockedTexture, Row(badge, 3).GetComponentInChildren<UITexture>().mainTexture);
		Assert.Null(Row(badge, 3).GetComponent<UIEventListener>());
		Assert.Same(badge.defaultTexture, badge.leftWing.material.GetTexture("_ShadowTex"));

		// Selecting the row before clicking lets the test check that the selection stays on that
		// row afterwards.
		NGUIManager.SetSelectedObject(Row(badge, 1));
		Host.Click(Row(badge, 1));
		Texture bolt = GameState.Instance().mStatsLogic.GetItemUnlock(ItemID.Decal_Bolt).mItemTexture;
		Assert.Equal((int)ItemID.Decal_Bolt, stats.leftDecal);
		Assert.Same(bolt, badge.leftWing.material.GetTexture("_ShadowTex"));
		// The row, its name and icon, and the overlay only when the decal is on the wing.
		Assert.Equal(4, Row(badge, 1).GetComponentsInChildren<Transform>(false).Length);
		Assert.Equal(3, Row(badge, 0).GetComponentsInChildren<Transform>(false).Length);
		Assert.Equal(Row(badge, 1), NGUIManager.SelectedObject());

		// With the assign tab set to the right wing, the next click is expected to fill rightDecal
		// instead of leftDecal.
		badge.SetDecalAssignTab(true);
		Host.Click(Row(badge, 0));
		Assert.Equal((int)ItemID.Decal_Star, stats.rightDecal);
		Assert.NotNull(badge.rightWing.material.GetTexture("_ShadowTex"));
	}

	[Fact]
	public void SecondClickTakesTheDecalOff()
	{
		NGUIScreen_Badge badge = OpenBadgeScreen(false, 1);
		// A second click on the assigned decal is expected to set leftDecal back to -1 and restore
		// the default texture.
		Host.Click(Row(badge, 0));
		Host.Click(Row(badge, 0));
		Assert.Equal(-1, GameState.Instance().mStats.leftDecal);
		Assert.Same(badge.defaultTexture, badge.leftWing.material.GetTexture("_ShadowTex"));
	}

	[Fact]
	public void RightWingHiddenUntilUnlocked()
	{
		// Each call resets the scene. Level 4 leaves the right-wing screen inactive, and level 5
		// leaves it active.
		Assert.False(OpenBadgeScreen(true, 4).gameObject.activeSelf);
		Assert.True(OpenBadgeScreen(true, 5).gameObject.activeSelf);
	}
}
