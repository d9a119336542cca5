using UnityEngine;

/// <summary>
/// An aircraft's contacts: water and scenery fail the level, a sprite is collected and hidden, and
/// the finish completes the level.
/// </summary>
public class collisionDetect : MonoBehaviour {
	public static bool isWaterDetected, environment_collision;

	void Start () {
		isWaterDetected = environment_collision = false;
	}

	void OnCollisionEnter(Collision collision){
		switch (collision.gameObject.tag) {
		case "Water":
			isWaterDetected = true;
			Game_Manager.isFailed = true;
			break;
		case "Environment":
			environment_collision = true;
			Game_Manager.isFailed = true;
			break;
		case "Sprite":
			Game_Manager.sprite_obj_count++;
			collision.gameObject.SetActive (false);
			break;
		case "Finish":
			Game_Manager.isComplete = true;
			break;
		}
	}
}
