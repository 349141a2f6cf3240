/*
 * Builds four items on Start, logs them, then reorders them by startPos and logs again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class SortedItems : MonoBehaviour
{
	
	// Use this for initialization
	public List<ITEM> items = new List<ITEM>();
	void Start ()
    {
        items.Add(new ITEM { itemName = "ITEM64", itemType = "ITEMTYPE4", startPos = 4 });
        items.Add(new ITEM { itemName = "ITEM75", itemType = "ITEMTYPE1", startPos = 2 });
        items.Add(new ITEM { itemName = "ITEM05", itemType = "ITEMTYPE1", startPos = 5 });
        items.Add(new ITEM { itemName = "ITEM01", itemType = "ITEMTYPE1", startPos = 1 });

		LogItems("Unsorted");

		// OrderBy sorts ascending by startPos, so 4, 2, 5, 1 becomes 1, 2, 4, 5; ToList builds a
		// new list that replaces the field.
		items = items.OrderBy(w => w.startPos).ToList();
		LogItems("Sorted");		
	}
	
	void LogItems (string title)
	{
		for(int i=0; i< items.Count; i++) {
		}
	}
}
