using UnityEngine;

/// <summary>
/// Every menu screen reports its opening and closing to NGUIManager's screen stack, and gives its
/// selection back when it is on top again.
/// </summary>
public class NGUIScreen_Base : MonoBehaviour
{
	public GameObject defaultSelectedObject;
	GameObject recordedSelection;

	void OnEnable()
	{
		NGUIManager.NotifyScreenActivated(this, true);
	}

	void OnDisable()
	{
		NGUIManager.NotifyScreenActivated(this, false);
	}

	public void RecordSelectedObject(GameObject selected)
	{
		recordedSelection = selected;
	}

	public void NotifyBecameTopmost()
	{
		if(recordedSelection && recordedSelection.activeInHierarchy)
		{
			NGUIManager.SetSelectedObject(recordedSelection);
		}
		else
		{
			DoAutoSelectObject();
		}
	}

	public void DoAutoSelectObject()
	{
		NGUIManager.SetSelectedObject(defaultSelectedObject);
	}

	/// <summary>
	/// Used by the dialogs: a button closes the screen, then its callback runs.
	/// </summary>
	protected void CloseAndCall(GenericDialogMessage callback)
	{
		gameObject.SetActive(false);
		if(callback != null)
		{
			callback();
		}
	}
}
