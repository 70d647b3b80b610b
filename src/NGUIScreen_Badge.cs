/*
 * Lets the player put unlocked decal textures on the left or right wing projector. Init collects
 * decal ItemIDs from the enum names and applies the saved decals. Each enable rebuilds the list
 * rows from the unlock data. A click toggles the decal on the wing chosen by isRightWing, writing
 * its ID, or -1 for none, into the player's current stats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUIScreen_Badge : MonoBehaviour {
	
	GameObject decalTemplateObj;
	
	public NGUI_ListPopulator availableBadgeList;
	
	public Projector leftWing;
	public Projector rightWing;
	
	Material leftWingMat;
	Material rightWingMat;
	
	/// <summary>
	/// Chooses which wing clicks and active-row markers refer to; SetDecalAssignTab sets it.
	/// </summary>
	public bool isRightWing;
	
	public Texture lockedTexture;
	public Texture defaultTexture;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	bool initialized = false;
	public void Init()
	{
		if(!initialized)
		{
			initialized = true;
			leftWingMat = leftWing.material;
			rightWingMat = rightWing.material;
			
			if(GameState.Instance())
			{
				PlayerCurrentStats theStats = GameState.Instance().mStats;
				SetDecalToMaterial(leftWingMat,GetTextureFromInt(theStats.leftDecal));
				SetDecalToMaterial(rightWingMat,GetTextureFromInt(theStats.rightDecal));
			}
			
			// Each name containing Decal is added as (ItemID)i, its position in GetNames, which
			// equals the enum value only when values run 0, 1, 2 and so on.
			string[] enumNames = System.Enum.GetNames(typeof(ItemID));
			
			for(int i = 0; i < enumNames.Length; i++)
			{
				string curString = enumNames[i];
				if(curString.Contains("Decal"))
				{
					decalList.Add((ItemID)i);
					
				}
			}
		}
		
		GameState state = GameState.Instance();
		if(state)
		{
			// The right-wing panel hides itself until Feature_BadgeArea2 is unlocked; the left one
			// stays active.
			bool unlocked = !isRightWing || state.mStatsLogic.IsItemUnlocked(state.mStats, ItemID.Feature_BadgeArea2);
			
			gameObject.SetActive(unlocked);
		}
	}
	
	public void SelectListObject()
	{
		NGUIManager.SetSelectedObject(availableBadgeList.gameObject);
	}
	
	void OnEnable()
	{
		// OnEnable runs before Start, so the first opening initializes here.
		Init();
		UpdateDecalList();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Decal IDs in enum order, filled once by Init.
	/// </summary>
	List<ItemID> decalList = new List<ItemID>();
	
	void UpdateDecalList()
	{
		
		if(availableBadgeList == null)
		{
			Debug.LogError("availableBadgeList was null!");
			return;
		}
		
		// The selected row's index is kept so the same position is reselected after the rebuild.
		int selObj = -1;
		for(int i = 0; i < availableBadgeList.transform.childCount; i++)
		{
			if(NGUIManager.SelectedObject() == availableBadgeList.transform.GetChild(i).gameObject)
			{
				selObj = i;
				break;
			}
		}
		
		if(GameState.Instance())
		{
			List<Hashtable> listDataList = new List<Hashtable>();
			
			PlayerStats pStats = GameState.Instance().mStatsLogic;
			PlayerCurrentStats pCurrent = GameState.Instance().mStats;
			// Decals with no ItemUnlock are skipped; onClickAssignDecal skips them the same way.
			for(int i = 0; i < decalList.Count; i++)
			{
				Hashtable data = new Hashtable();
				
				ItemID currItemID = decalList[i];
				ItemUnlock currUnlock = pStats.GetItemUnlock(currItemID);
				if(currUnlock != null)
				{
					// Locked decals show a placeholder name and texture and get no click handler.
					string itemName = "LOCKED";
					Texture itemTexture = lockedTexture;
					bool isUnlocked = false;
					
					if(pStats.IsDecalUnlocked(pCurrent, currItemID))
					{
						itemName = currUnlock.mItemName;
						itemTexture = currUnlock.mItemTexture;
						isUnlocked = true;
					}
					
					bool isActive = false;
					if(isRightWing)
						isActive = ((int)currUnlock.mItemID == pCurrent.rightDecal);
					else
						isActive = ((int)currUnlock.mItemID == pCurrent.leftDecal);
						
					// overlay marks the decal currently on the chosen wing.
					data["overlay"] = isActive;
					data["name"] = itemName;
					data["icon"] = itemTexture;
					if(isUnlocked)
						data["OnClick"] = new UIEventListener.VoidDelegate(onClickAssignDecal);
						
					listDataList.Add(data);
				}
			}
			
			availableBadgeList.SetListData(listDataList);
			availableBadgeList.SetupKeys();
			availableBadgeList.GetComponent<UIGrid>().Reposition();
			
			if(selObj >= 0)
			{
				NGUIManager.SetSelectedObject(availableBadgeList.transform.GetChild(selObj).gameObject);
			}
		}
	}
	
	// Tab control funcs
	public void SetDecalAssignTab(bool isRight)
	{
		// Only sets the flag; the list is not rebuilt until the next enable or click.
		isRightWing = isRight;
	}
	
	void onClickAssignDecal(GameObject gobj)
	{
		PlayerStats pStats = GameState.Instance().mStatsLogic;
		PlayerCurrentStats pCurrent = GameState.Instance().mStats;
		
		// The populator names rows by their position among the listed decals, those with an
		// ItemUnlock.
		ItemID clickedID = decalList.FindAll(id => pStats.GetItemUnlock(id) != null)[int.Parse(gobj.name)];
		ItemUnlock unlocked = pStats.GetItemUnlock(clickedID);
		
		// Clicking the decal already on the wing clears it: with rightDecal 12, a click on item 12
		// sets the default texture and rightDecal -1, while a click on another item applies that
		// one.
		if(isRightWing)
		{
			if(pCurrent.rightDecal == (int)unlocked.mItemID)
			{
				SetDecalToMaterial(rightWingMat, defaultTexture);
				pCurrent.rightDecal = -1;
			}
			else
			{
				SetDecalToMaterial(rightWingMat,unlocked.mItemTexture);
				pCurrent.rightDecal = (int)unlocked.mItemID;
			}
		}
		else
		{
			if(pCurrent.leftDecal == (int)unlocked.mItemID)
			{
				SetDecalToMaterial(leftWingMat,defaultTexture);
				pCurrent.leftDecal = -1;
			}
			else
			{
				SetDecalToMaterial(leftWingMat,unlocked.mItemTexture);
				pCurrent.leftDecal = (int)unlocked.mItemID;
			}
		}
		
		UpdateDecalList();
	}
	
	public static void SetDecalToMaterial(Material mat, Texture tex)
	{
		// The projector material's _ShadowTex slot holds the decal image.
		mat.SetTexture("_ShadowTex",tex);
	}
	
	/// <summary>
	/// -1 gives the default texture; an ID without unlock data, or no GameState, gives null.
	/// </summary>
	Texture GetTextureFromInt(int decalIndex)
	{
		if(decalIndex == -1)
		{
			return defaultTexture;
		}
		
		
		if(GameState.Instance())
		{
			PlayerStats pStats = GameState.Instance().mStatsLogic;
			
			ItemUnlock unlocked = pStats.GetItemUnlock((ItemID)decalIndex);
			
			if(unlocked == null)
			{
				return null;
			}
			
			return unlocked.mItemTexture;
		}
		return null;
	}
}
