/*
 * Picks a level intro when the scene starts. Coming from the menu, missions 1 and 2 show
 * Level_One_info and call its Info.newsd 0.05 s later, while other missions show other_level_info;
 * otherwise GP_animation shows the task text. IsComeFromMenu is cleared afterwards.
 */
using UnityEngine;

public class StartLevel_info : MonoBehaviour {
	public GameObject Level_One_info,other_level_info,FlyingCamera;
	// Use this for initialization
	void Start () {
		Debug.Log ("mission no = "+PlayerPref.MissionNo +"  come from menu "+PlayerPref.IsComeFromMenu);
		if(PlayerPref.IsComeFromMenu){
			if(PlayerPref.MissionNo ==1 || PlayerPref.MissionNo ==2){
				Level_One_info.SetActive(true);
				Invoke("leveloneinfo",0.05f);
			}else{
				other_level_info.SetActive(true);
			}
		}else{
			gameObject.GetComponent<GP_animation>().TargetTaskTextShow();
			if(FlyingCamera){
				FlyingCamera.SetActive(true);
			}
		}

		PlayerPref.IsComeFromMenu = false;
		
	}

	void leveloneinfo(){
		Level_One_info.GetComponent<Info>().newsd();
	}

}
