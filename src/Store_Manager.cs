using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store: the saved cash, the chosen aircraft's model, and the texts of its two video dialogs.
/// plane_number is static so the level scenes can read which aircraft was chosen.
/// </summary>
public class Store_Manager : MonoBehaviour {
	public static Store_Manager instance;
	public static int plane_number;
	// The cash that each in-app bundle sets.
	public static int healthBundle1_amount = 200000, healthBundle2_amount = 500000;
	public Text cash_text, loading_video_text, loading_video__text;
	public GameObject[] plane_models;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Before any level has saved the cash, the starting amount is shown.
	/// </summary>
	public void plane_price_refresh(){
		cash_text.text = "CASH: " + PlayerPrefs.GetInt ("health_Index", Game_Manager.cash);
		active_plane_acessaries ();
	}

	public void active_plane_acessaries(){
		for (int i = 0; i < plane_models.Length; i++) {
			plane_models [i].SetActive (i == plane_number);
		}
	}

	public void enable_plane_OnBack(){
		foreach (GameObject model in plane_models) {
			model.SetActive (false);
		}
	}

	public void show_loading_text(string text){
		if (loading_video_text) {
			loading_video_text.text = text;
		}
	}

	public void show_loading__text(string text){
		if (loading_video__text) {
			loading_video__text.text = text;
		}
	}

	public void Stop_all_Coroutines(){
		StopAllCoroutines ();
	}
}
