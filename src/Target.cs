using UnityEngine;

/// <summary>
/// Clears the mission's areas one after another: once the kills reach an area's count, its pointer
/// hides and the next area's pointer shows.
/// </summary>
public class Target : MonoBehaviour {
	public int[] AreaKills;
	public GameObject[] AreaPointer;
	int area = 0;

	public void checkClearArea(){
		if(area < AreaKills.Length && PlayerPref.KillEnemy >= AreaKills[area]){
			AreaPointer[area].SetActive(false);
			area++;
			if(area < AreaPointer.Length){
				AreaPointer[area].SetActive(true);
			}
		}
	}
}
