using System.Collections.Generic;

/// <summary>
/// The game's unlock table: which level unlocks each item.
/// </summary>
public class PlayerStats
{
	List<ItemUnlock> mItemUnlocks = new List<ItemUnlock>()
	{
		new ItemUnlock(ItemID.Decal_Star, "Star", 1),
		new ItemUnlock(ItemID.Decal_Bolt, "Bolt", 3),
		new ItemUnlock(ItemID.Feature_BadgeArea2, "Second Badge", 5),
		new ItemUnlock(ItemID.Decal_Skull, "Skull", 8),
		new ItemUnlock(ItemID.Decal_Sun, "Sun", 12)
	};

	public ItemUnlock GetItemUnlock(ItemID itemID)
	{
		return mItemUnlocks.Find(unlock => unlock.mItemID == itemID);
	}

	public bool IsItemUnlocked(PlayerCurrentStats stats, ItemID itemID)
	{
		ItemUnlock unlock = GetItemUnlock(itemID);
		return unlock != null && stats.level >= unlock.mUnlockLevel;
	}

	public bool IsDecalUnlocked(PlayerCurrentStats stats, ItemID decalID)
	{
		return IsItemUnlocked(stats, decalID);
	}
}
