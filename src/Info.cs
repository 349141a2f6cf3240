using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the mission intro panel with the mission's name and task.
/// </summary>
public class Info : MonoBehaviour {
	public Text TxtMissionName, TxtMissionTask;

	public void newsd(){
		TxtMissionName.text = PlayerPref.MissionName;
		TxtMissionTask.text = PlayerPref.MissionTask;
	}
}
