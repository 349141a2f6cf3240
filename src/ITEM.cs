/*
 * Holds an item's name, type and start position as settable properties.
 */
using UnityEngine;

public class ITEM {
	public string itemName{ get; set;}
	public string itemType{ get; set;}
	public int startPos{ get; set;}
}
