/*
 * Shows a given number of shapes by enabling distinct, randomly chosen child sub-items. All
 * children are hidden first, then picked ones are shown until the count is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelShapeCountItem : MonoBehaviour {
	LevelShapeCountSubItem[] itemArray;
	
	public int shapeCount; 
	private List<LevelShapeCountSubItem> showSubItemsList = new List<LevelShapeCountSubItem>();
	private LevelShapeCount lsc;
	
	void Start () {
		if(itemArray == null)
			itemArray = gameObject.GetComponentsInChildren<LevelShapeCountSubItem>(true);
	}
	
	public void UpdateItem(int count, LevelShapeCount _lsc)
	{
		// The level is stored before hiding, because every sub-item's Init asks it for a sprite
		// and a color, even when the sub-item is hidden.
		lsc = _lsc;
		showSubItemsList.Clear ();
		HideAllSubItem ();
		shapeCount = count;
		for (int i = 0; i < shapeCount; i++) {
			AddRandomSubItem();
		}
	}
	
	private void AddRandomSubItem(){
		
		if(itemArray == null)
			itemArray = gameObject.GetComponentsInChildren<LevelShapeCountSubItem>(true);
		LevelShapeCountSubItem item = null;
		
		int index = Random.Range (0, itemArray.Length);
		item = itemArray [index];
		
		// Check repeat;
		if (showSubItemsList.Contains (item)) {
			// A repeated pick draws again, so the count must not exceed the number of child
			// sub-items, or the retries never end.
			AddRandomSubItem();
		} else {
			item.Init (true, lsc);
			showSubItemsList.Add(item);
		}
	}
	
	private void HideAllSubItem()
	{
		if(itemArray == null)
			itemArray = gameObject.GetComponentsInChildren<LevelShapeCountSubItem>(true);
		
		int length = itemArray.Length;
		for (int i = 0; i < length; i++) 
		{
			itemArray[i].Init(false, lsc);
		}
	}
}
