using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds one row a Hashtable, named by its position. A text entry becomes a label, a texture a
/// UITexture, a bool a child shown when true, each a child named after its key; the "OnClick"
/// delegate goes to the row's UIEventListener.
/// </summary>
public class NGUI_ListPopulator : MonoBehaviour
{
	public void SetListData(List<Hashtable> listData)
	{
		NGUIManager.DeleteAllChildren(gameObject);
		for(int i = 0; i < listData.Count; i++)
		{
			GameObject row = new GameObject(i.ToString());
			row.layer = gameObject.layer;
			row.transform.parent = transform;
			row.AddComponent<UIButton>();
			row.AddComponent<UIKeyNavigation>();
			foreach(DictionaryEntry entry in listData[i])
			{
				if(entry.Value is UIEventListener.VoidDelegate)
				{
					UIEventListener.Get(row).onClick = (UIEventListener.VoidDelegate)entry.Value;
					continue;
				}
				GameObject child = new GameObject((string)entry.Key);
				child.transform.parent = row.transform;
				if(entry.Value is bool)
				{
					child.SetActive((bool)entry.Value);
				}
				else if(entry.Value is string)
				{
					child.AddComponent<UILabel>().text = (string)entry.Value;
				}
				else
				{
					child.AddComponent<UITexture>().mainTexture = entry.Value as Texture;
				}
			}
		}
	}

	public void SetupKeys()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			UIKeyNavigation nav = transform.GetChild(i).GetComponent<UIKeyNavigation>();
			nav.onUp = i > 0 ? transform.GetChild(i - 1).gameObject : null;
			nav.onDown = i < transform.childCount - 1 ? transform.GetChild(i + 1).gameObject : null;
		}
	}
}
