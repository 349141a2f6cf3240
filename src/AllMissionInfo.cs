using UnityEngine;

/// <summary>
/// One entry a mission, from mission 1 at index 0.
/// </summary>
public class AllMissionInfo : MonoBehaviour {
	public string[] MissionTask, MissionName;
	public int[] TotalKillInMission;
}
