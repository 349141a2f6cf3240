/*
 * Holds one static integer counter, shared by all code, starting at zero.
 */
using UnityEngine;

public sealed class PlayerPrefQuest  {

	public static int ClickButton=0;
}
