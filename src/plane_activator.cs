using UnityEngine;

/// <summary>
/// The level's mission timer. The time counts in scaled seconds, so a pause stops it.
/// </summary>
public class plane_activator : MonoBehaviour {
	public static bool is_missionTimeOver;
	public float mission_time = 180;

	void Start () {
		is_missionTimeOver = false;
		Invoke ("mission_time_over", mission_time);
	}

	void mission_time_over(){
		if (!Game_Manager.isComplete && !Game_Manager.isFailed) {
			is_missionTimeOver = true;
			Game_Manager.isFailed = true;
		}
	}
}
