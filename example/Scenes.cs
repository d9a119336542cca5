// The scenes as a Unity scene file would hold them, since no scene file can be had: plain
// GameObjects named after the fields that point at them, holding the components that the scripts
// look up. Missing art is a blank object. Scene 1 is the menu, scenes 2 to 7 are levels 1 to 6.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static readonly string[] objectives = {
		"Take off and land on the pad.", "Fly over the reef to the buoy.", "Land on the sunken ship.",
		"Follow the arrows to the cave.", "Escape the shark and land.", "Reach the island before dark." };

	public static void Register () {
		Host.scenes [1] = Menu;
		for (int scene = 2; scene <= 7; scene++) {
			int index = scene;
			Host.scenes [index] = () => Level (index);
		}
	}

	static void Menu () {
		Obj ("MyAudioSettings").AddComponent<MyAudioSettings> ();
		Obj ("SliderMgr").AddComponent<sliderMgr> ();
		Sounds ();
		var m = Obj ("Menu_Manager").AddComponent<Menu_Manager> ();
		m.all_objective_text = objectives;
		m.menu = Animated ("menu", true, "menu_anim");
		m.quitDialogue = Animated ("quitDialogue", false);
		m.levelsDialogue = Animated ("levelsDialogue", false, "levels_anim");
		m.settingDialogue = Animated ("settingDialogue", false, "setting_anim 1");
		m.store_obj = Animated ("store_obj", false);

		GameObject levels = m.levelsDialogue;
		m.levels_buttons = Objs ("levels_buttons", 6, levels);
		m.levels_disable_buttons = Objs ("levels_disable_buttons", 6, levels);
		m.plane_images = Objs ("plane_images", 3, levels);
		m.locked_levels_other = Objs ("locked_levels_other", 3, levels);
		m.locked_levels_other_temp = Objs ("locked_levels_other_temp", 3, levels);
		Hide (m.locked_levels_other_temp);
		m.mission = Objs ("mission", 6, levels).Select (o => o.AddComponent<Text> ()).ToArray ();
		m.video_panel = Obj ("video_panel", levels, false);
		m.loading_video_text = Obj ("loading_video_text", m.video_panel).AddComponent<Text> ();
		m.level_Number_Text = Obj ("level_Number_Text", levels).AddComponent<Text> ();
		m.start = Obj ("start", levels);
		m.start_disable = Obj ("start_disable", levels);
		m.locked_levels = Obj ("locked_levels", levels);
		m.locked_levels_temp = Obj ("locked_levels_temp", levels);
		m.soundOff = Obj ("soundOff", m.settingDialogue);
		m.soundOn = Obj ("soundOn", m.settingDialogue);
		m.musicOff = Obj ("musicOff", m.settingDialogue);
		m.musicOn = Obj ("musicOn", m.settingDialogue);
		m.container_Slider = Obj ("container_Slider", m.store_obj);
		Wire (m);
		Hide (m.bg_Store_Sprite, m.loading, m.temploading, m.health_dialogue, m.inapp_cash_dialogue, m.ad_life_dialogue);

		var store = m.store_manager_.AddComponent<Store_Manager> ();
		store.cash_text = Obj ("cash_text", m.store_obj).AddComponent<Text> ();
		store.plane_models = Objs ("plane_models", 7, m.store_obj);
		store.loading_video_text = Obj ("loading_video_text", m.inapp_cash_dialogue).AddComponent<Text> ();
		store.loading_video__text = Obj ("loading_video__text", m.ad_life_dialogue).AddComponent<Text> ();

		var car = Obj ("car").AddComponent<Car_tire_Rotate1> ();
		car.Speed = 90;
		car.ItemOne = Obj ("ItemOne", car.gameObject);
		car.ItemTwo = Obj ("ItemTwo", car.gameObject);
		car.ItemThree = Obj ("ItemThree", car.gameObject);
		car.ItemFour = Obj ("ItemFour", car.gameObject);
	}

	static void Level (int scene) {
		Obj ("SliderMgr").AddComponent<sliderMgr> ();
		Sounds ();
		var g = Obj ("Game_Manager").AddComponent<Game_Manager> ();
		g.current_Level = scene;
		g.isDemo_level = scene == 2;
		g.isLevel4 = scene == 5;

		g.gamePlay = Animated ("gamePlay", false, "game_play", "throttle_slide");
		Slider throttle = Obj ("throtle_Slider", g.gamePlay).AddComponent<Slider> ();
		g.throtle_Slider = throttle.gameObject;
		// The throttle hint's hand is on the demo level alone.
		g.handle_anim = Obj ("handle_anim", g.gamePlay, g.isDemo_level);
		g.handle_anim.AddComponent<Image> ();
		g.hand = Obj ("hand", g.gamePlay, g.isDemo_level);
		g.fuel = Objs ("fuel", 11, g.gamePlay);
		g.fuel_Counter_bg = Obj ("fuel_Counter_bg", g.gamePlay, false);
		g.scoreObj = Obj ("scoreObj", g.gamePlay);
		g.scoreObj.AddComponent<Text> ();
		g.current_level_text = Obj ("current_level_text", g.gamePlay).AddComponent<Text> ();
		g.arrow1 = Obj ("arrow1", g.gamePlay);
		g.arrow2 = Obj ("arrow2", g.gamePlay);

		g.completeDialogue = Obj ("completeDialogue");
		g.stars_on_Complete = Objs ("stars_on_Complete", 3, g.completeDialogue);
		Hide (g.stars_on_Complete);
		g.cashEarned = Obj ("cashEarned", g.completeDialogue).AddComponent<Text> ();
		g.lifeCash = Obj ("lifeCash", g.completeDialogue).AddComponent<Text> ();
		g.failedDialogue = Obj ("failedDialogue");
		g.Wrong_Landing = Obj ("Wrong_Landing", g.failedDialogue, false);
		g.fuel_end_text = Obj ("fuel_end_text", g.failedDialogue, false);
		g.alert_fuel = Obj ("alert_fuel", null, false);
		g.loading_video_text = Obj ("loading_video_text", g.alert_fuel).AddComponent<Text> ();
		g.Alert = Obj ("Alert", null, false);
		g.loading_video__text = Obj ("loading_video__text", g.Alert).AddComponent<Text> ();

		g.Camera_Start_anim = Obj ("Camera_Start_anim");
		g.Camera_Start_anim.AddComponent<SmoothLookAt> ();
		g.Camera_Start_anim.AddComponent<SmoothFollow> ().enabled = false;
		g.main_Camera = Obj ("main_Camera").AddComponent<Camera> ();
		g.main_Camera.enabled = false;

		g.Player_Collection = Objs ("Player_Collection", 7, null);
		for (int i = 0; i < 7; i++) {
			g.Player_Collection [i].AddComponent<collisionDetect> ();
			if (i < 5) {
				var heli = g.Player_Collection [i].AddComponent<HeliController> ();
				heli.throttle_Slider = throttle;
				heli.enabled = false;
			}
		}
		g.player = g.Player_Collection [0];
		// Ahead of the aircraft: within 70 units after about 1.5 s at full throttle.
		g.squareCheckPoint = Obj ("squareCheckPoint");
		g.squareCheckPoint.transform.position = new Vector3 (0, 0, 100);

		g.shark = Obj ("shark");
		g.shark.transform.position = new Vector3 (0, -20, -60);
		var target = Obj ("shark_target");
		target.transform.position = new Vector3 (0, -20, 60);
		g.shark.AddComponent<sharkMovement> ().target = target.transform;

		Obj ("plane_activator").AddComponent<plane_activator> ().mission_time = 180;
		Wire (g);
		Hide (g.loading);
	}

	static void Sounds () {
		GameObject sounds = Obj ("PlaySound");
		Wire (sounds.AddComponent<PlaySound> (), sounds);
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	static GameObject[] Objs (string name, int count, GameObject parent) {
		return Enumerable.Range (0, count).Select (i => Obj (name + i, parent)).ToArray ();
	}

	static GameObject Animated (string name, bool active, params string[] clips) {
		GameObject o = Obj (name, null, active);
		var animation = o.AddComponent<Animation> ();
		foreach (string clip in clips) {
			animation.AddClip (clip, 1);
		}
		return o;
	}

	static void Hide (params GameObject[] objects) {
		foreach (GameObject o in objects) {
			o.SetActive (false);
		}
	}

	// Every GameObject or engine component field that the scene has not set yet gets an object of
	// its own, named after the field.
	static void Wire (MonoBehaviour script, GameObject parent = null) {
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.GetValue (script) != null) {
				continue;
			}
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (script, Obj (field.Name, parent));
			} else if (field.FieldType.Namespace?.StartsWith ("UnityEngine") == true && typeof (Component).IsAssignableFrom (field.FieldType)) {
				MethodInfo add = typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (field.FieldType);
				field.SetValue (script, add.Invoke (Obj (field.Name, parent), null));
			}
		}
	}
}
