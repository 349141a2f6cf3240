/*
 * Shows in-mission notices that hide themselves after 2 seconds of scaled game time, opens and
 * closes the enjoying window, and starts armor through the GP_manager on the same object when
 * armor is picked up.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The in-mission notices and the enjoying / rate-us window. Each notice shows for 2 seconds.
/// </summary>
public class ExtraItemADs : MonoBehaviour {
	public GameObject HeadShot, MinesNearby, HealthFull, MagzineFull, ArmorPick, EnjoyingWindow;

	public void headshoot_in(){
		ShowNotice(HeadShot);
	}
	public void MinesNearby_in(){
		ShowNotice(MinesNearby);
	}
	public void healthfull_in(){
		ShowNotice(HealthFull);
	}
	public void Resetmagzine(){
		ShowNotice(MagzineFull);
	}
	public void armorPick_in(){
		ShowNotice(ArmorPick);
		// The flag is set before StartArmor is called. GetComponent only looks on this object, so
		// GP_manager must share it, as it does on GP_Manager in Scenes.
		PlayerPref.IsStartArmor = true;
		GetComponent<GP_manager>().StartArmor();
	}
	public void EnjoyingWindwoAnimate_in(){
		EnjoyingWindow.SetActive(true);
	}
	public void EnjoyingWindwoAnimate_out(){
		EnjoyingWindow.SetActive(false);
	}
	public void RateusAnimate_out(){
		EnjoyingWindow.SetActive(false);
	}

	void ShowNotice(GameObject notice){
		notice.SetActive(true);
		StartCoroutine(HideNotice(notice));
	}
	IEnumerator HideNotice(GameObject notice){
		// WaitForSeconds follows Time.timeScale, so at a time scale of 0 a notice stays up. If a
		// notice is shown again within 2 seconds, the first wait still hides it early.
		yield return new WaitForSeconds(2);
		notice.SetActive(false);
	}
}
