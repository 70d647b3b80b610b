using UnityEngine;

public class ItemUnlock
{
	public ItemID mItemID;
	public string mItemName;
	public Texture mItemTexture;
	public int mUnlockLevel;

	public ItemUnlock(ItemID itemID, string itemName, int unlockLevel)
	{
		mItemID = itemID;
		mItemName = itemName;
		mUnlockLevel = unlockLevel;
		mItemTexture = Resources.Load("Decals/" + itemID) as Texture;
	}
}
