using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mission task and hides the extra-task panel once that task is done.
/// </summary>
public class GP_animation : MonoBehaviour {
	public Text TxtTargetTask;
	public GameObject ExtraTaskPanel;

	public void TargetTaskTextShow(){
		TxtTargetTask.text = PlayerPref.MissionTask;
		TxtTargetTask.gameObject.SetActive(true);
	}
	public void ExtraTaskCompleteHide(){
		ExtraTaskPanel.SetActive(false);
	}
}
