/*
 * Runs the main menu, store, level-select, settings and quit screens of a Unity scene. It switches
 * GameObjects on and off and plays their Animation clips forward or in reverse, using Invoke
 * delays to swap panels once a clip has had time to run. Progress is kept in PlayerPrefs: Awake
 * seeds the unlock and played-level keys, each level button compares its level with the unlock
 * count to enable Start or open the video panel, and load_level may check a health value before
 * asking the slider manager to load the level. Escape presses go through a toggled flag that
 * closes whichever overlay is open. MyAudioSettings holds the saved on/off state for music and
 * effects, which Start and the toggle handlers read and flip.
 */
using UnityEngine;
using System.Collections;

public class Menu_Manager : MonoBehaviour {
	public UnityEngine.UI.Text loading_video_text;
	/// <summary>
	/// Assigned in Start rather than Awake, so it is still null for any code that reads it before
	/// this component's Start has run.
	/// </summary>
	public static Menu_Manager instance;
	/// <summary>
	/// Flips on every Escape press. A true value means "close the current overlay"; false means the
	/// quit dialogue is open and the next press dismisses it.
	/// </summary>
	private bool isEscape;
	public GameObject store_manager_;
	public GameObject player;
	public GameObject static_plane;

	public GameObject menu,quitDialogue,levelsDialogue,
	settingDialogue,soundOff,soundOn,musicOff,musicOn,store_obj,
	bg_Menu_Sprite,bg_Store_Sprite;
	public GameObject[] levels_buttons;
	public GameObject[] levels_disable_buttons;
	public GameObject[] plane_images;

	private bool isSound = true;
	private bool isMusic = true;
	int level_number = 1;
	/// <summary>
	/// Highest unlocked level, read from the "level_Unlocked" key. Each levelN_Button compares it
	/// against N.
	/// </summary>
	int level_unlocked = 1;
	public bool deletePrefs,unlock_All_levels;

	bool anim_played = true;
	int levelUnlocked;
	/// <summary>
	/// True while the menu has handed over to the store or gameplay flow. play, store_View and a
	/// continued level set it, and the back handlers clear it.
	/// </summary>
	public static bool isPlay;
	public GameObject start,start_disable,locked_levels,
	locked_levels_temp,loading,temploading;

	public GameObject[] locked_levels_other,
	locked_levels_other_temp;

	private Animation menu_ani, store_ani, quit_ani, level_ani, setting_ani;

	public GameObject container_Slider;
	public GameObject health_dialogue,inapp_cash_dialogue,ad_life_dialogue;

	//text var
	public float letterPause = 0.2f;
	public string[] all_objective_text;
	string[] obj_text, empty_array;
	public UnityEngine.UI.Text[] mission;
	/// <summary>
	/// Last played level from PlayerPrefs. load_level asks for a health check only when this equals
	/// the selected level minus one.
	/// </summary>
	int level_played;

	//for video
	public GameObject video_panel;
	public UnityEngine.UI.Text level_Number_Text;
	/// <summary>
	/// is_videoForlevel is set when a rewarded video is requested from the video panel and cleared
	/// when the panel closes or a new Start runs.
	/// </summary>
	public static bool is_videoForlevel, show_Admob_Once = true;

	/// <summary>
	/// Static, so the interstitial queued by play is shown at most once per app session, not once
	/// per scene load.
	/// </summary>
	static bool isadmob1 = true;


	void Awake () {

		// Seeds missing keys so later GetInt/GetString calls read defined values on a first
		// launch.
		if(!PlayerPrefs.HasKey("AdStatus"))
			PlayerPrefs.SetString("AdStatus", "true");

		if(!PlayerPrefs.HasKey("level_Unlocked"))
			PlayerPrefs.SetInt("level_Unlocked", 1);
		// The inspector flag forces the unlock count to 6, which makes every level button enable
		// Start.
		if(unlock_All_levels)
			PlayerPrefs.SetInt("level_Unlocked", 6);

		if(!PlayerPrefs.HasKey("level_played"))
			PlayerPrefs.SetInt("level_played", level_played);

		print ("level_played" + PlayerPrefs.GetInt ("level_played"));
		level_played = PlayerPrefs.GetInt ("level_played");
		// A stored value of 3 is read back as 1, so the health gate in load_level then applies to
		// level 2 rather than level 4.
		if (level_played == 3) {
			level_played = 1;
		}

		// Must run after the "level_Unlocked" key has been seeded above; otherwise HasKey fails on
		// first launch and the locked overlays are not updated.
		level_unlocked_refresh ();

		store_ani = store_obj.GetComponent<Animation> ();
		quit_ani = quitDialogue.GetComponent<Animation> ();
		level_ani = levelsDialogue.GetComponent<Animation> ();
		setting_ani = settingDialogue.GetComponent<Animation> ();
		menu_ani = menu.GetComponent<Animation> ();

		// obj_text is the array print_text indexes by level_number - 1, so all_objective_text
		// needs at least as many entries as the highest level selected.
		obj_text = all_objective_text;
	}

	/// <summary>
	/// Also public so other scripts can call it after changing the unlock count. With more than
	/// three levels unlocked it hides the lock overlays and shows the replacement objects; null
	/// array slots are skipped.
	/// </summary>
	public void level_unlocked_refresh(){
		//get save level for unlocking next level
		if(PlayerPrefs.HasKey ("level_Unlocked")){
			level_unlocked = PlayerPrefs.GetInt ("level_Unlocked");
			level_Number_Text.text = "1";
			if (level_unlocked > 3) {
				locked_levels.SetActive (false);
				foreach (GameObject lb in locked_levels_other) {
					if (lb) {
						lb.SetActive (false);
					}
				}
				foreach (GameObject tp in locked_levels_other_temp) {
					if (tp) {
						tp.SetActive (true);
					}
				}
			}
		}
	}

	void Start () {
		instance = this;
		// Resets the time scale in case the scene was entered from a paused gameplay state.
		Time.timeScale = 1;
		level_number = 1;
		isEscape = false;
		isPlay = false;
		is_videoForlevel = false;
	
		// The audio toggles mirror the saved values, where 1 means on and 0 means off; any other
		// value leaves both icons as placed in the scene.
		if (MyAudioSettings.background == 1) {
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		} else if (MyAudioSettings.background == 0) {
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}

		if (MyAudioSettings.soundEffects == 1) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		} else if (MyAudioSettings.soundEffects == 0) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}

		//if menu or gameplay
		if (Game_Manager.isLevel_Continue) {
			menu.SetActive (false);
			store_obj.SetActive (true);
			isPlay = true;
			static_plane.SetActive (false);		
			Store_Manager.instance.plane_price_refresh ();
			// The Invoke fires after the SetActive(false) below, so in the continue case the
			// slider ends up active about a second after Start.
			Invoke ("activate_container_Slider", 1.01f);
		} else {
			level_selection_pannel ();
		}
	
		container_Slider.SetActive (false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		if (Game_Manager.isLevel_Continue) {
			AdsManager.Instance.HideBanner ();
		}
	}
		
	void showAdmobIntestital(){		
		AdsManager.Instance.ShowInterstitail ();
	}

	void show_Mediation(){
	}
	void Update () {

		// While this inspector flag is set, every PlayerPrefs key is cleared on every frame.
		if (deletePrefs) {
			PlayerPrefs.DeleteAll ();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Branches that close a panel flip the flag back, so the next Escape again goes
			// through the close path. Only the menu branch leaves it true, so that the following
			// press runs play_quit and closes the quit dialogue.
			isEscape = !isEscape;
			anim_played = false;

			print ("menu.activeInHierarchy" + menu.activeInHierarchy + 
				"levelsDialogue.activeInHierarchylevelsDialogue.activeInHierarchy+store_obj.activeInHierarchy"+store_obj.activeInHierarchy);
			if (isEscape) {
				// Each screen branch requires that no purchase, ad-life or temporary loading
				// overlay is showing; otherwise a later branch closes that overlay instead.
				if (menu.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf) {
					ad_life_dialogue.SetActive (false);
					inapp_cash_dialogue.SetActive (false);
					Invoke ("play_click_anim_active",.1f);
				}else if(levelsDialogue.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf){
					print("esc");
					isEscape = !isEscape;
					if(video_panel.activeSelf){
						close_videoPanel ();
					}else{
						level_2_menu ();
						ad_life_dialogue.SetActive (false);
						inapp_cash_dialogue.SetActive (false);
					}
				}
				else if(store_obj.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf){
					isEscape = !isEscape;
					print("store");
					storeToMenu_anim_play ();
					inapp_cash_dialogue.SetActive (false);
					ad_life_dialogue.SetActive (false);
				}else if(settingDialogue.activeInHierarchy){
					isEscape = !isEscape;
					back_2_menu ();
					Hide_NativelargeandBanner ();
				}else if(inapp_cash_dialogue.activeSelf){
					print("adlife");
					isEscape = !isEscape;
					Store_Manager.instance.Stop_all_Coroutines ();
					Store_Manager.instance.show_loading_text(string.Empty);
					inapp_cash_dialogue.SetActive (false);
				}else if(temploading.activeSelf){
					print("adlife");
					isEscape = !isEscape;
					temploading.SetActive (false);
				}

				// Checked after the if/else chain, so an open ad-life dialogue is closed and the
				// flag flips once more, even if a branch above already ran.
				if(ad_life_dialogue.activeSelf){
					print("ad_life");
					isEscape = !isEscape;
					Store_Manager.instance.Stop_all_Coroutines ();
					Store_Manager.instance.show_loading__text(string.Empty);
					ad_life_dialogue.SetActive (false);
				}


			} else {
				play_quit ();
			}
			anim_played = true;

			
		}
	}
		
	/// <summary>
	/// Called with a 0.1 s delay from the Escape handler. It replaces the menu with the quit
	/// dialogue and requests the large native, banner and extra ad units.
	/// </summary>
	void play_click_anim_active(){
		print ("quitdialogue");
		quitDialogue.SetActive (true);
		menu.SetActive (false);
		showNativelargeandBanner ();
		AdsManager.Instance.showUnityApplovinHeyzap ();
	}

	void show_aplovinVid(){
	}

	void anim_played_set(){
		anim_played = true;
	}

	void play_quit(){

		print ("playquit");
		// The quit dialogue swaps back to the menu 0.1 s later, while the ads are hidden at once.
		Invoke ("quit_reverse_anim", 0.1f);
		Hide_NativelargeandBanner ();
	}

	void quit_reverse_anim(){
		print ("uit_reverse_anim");
		quitDialogue.SetActive (false);
		menu.SetActive (true);

	}

	/// <summary>
	/// Timeline from the tap: the menu clip plays in reverse, the store replaces the menu at 1 s,
	/// the temporary loading overlay shows from 1 s to 3 s, the once-per-session interstitial is
	/// requested at 1.2 s, and the slider turns on at 2.01 s.
	/// </summary>
	public void play(){
		isPlay = true;
		anim_played = false;
		static_plane.SetActive (false);
		Store_Manager.instance.plane_price_refresh ();
		play_click_anim ();
		Invoke("activate_container_Slider",2.01f);		
		//playing Intestital
		Invoke("activate_temploading",1);
		Invoke("deactivate_temploading",3);
		if (isadmob1) {
			Invoke ("showAdmobIntestital", 1.2f);
			isadmob1 = false;
		}
		click_sound ();
	}

	void activate_container_Slider(){
		container_Slider.SetActive(true);
	}

	void play_click_anim(){
		Invoke ("delay_play", 1f);
		// To play the clip backwards, the speed is set to -1 and the time is started at the clip's
		// end. delay_play restores the speed to 1 so that the next forward play works.
		menu_ani ["menu_anim"].speed = -1;
		menu_ani ["menu_anim"].time = menu_ani ["menu_anim"].length;
		menu_ani.Play ("menu_anim");
	}

	void delay_play(){
		menu.SetActive (false);
		store_obj.SetActive (true); 
		menu_ani ["menu_anim"].speed = 1;

	}


	public void select_level_dialogue(){
		print ("select_level_dialogue");
		click_sound ();
		store_obj.SetActive (false);
		levelsDialogue.SetActive (true);
		// The store manager is told to show the plane accessories whenever level select opens from
		// the store.
		Store_Manager.instance.active_plane_acessaries ();
	}

	public void more(){
		click_sound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}

	public void share(){
		click_sound ();
		SocialNetworks.ShareURL ("Underwater Flying Car Survival", "https://play.google.com/store/apps/details?id=com.example.game");
	}
	public void fbShare(){
		click_sound ();
	}

	public void link_modrenGalaxy(){
		click_sound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.galaxy");
	}

	public void link_VrXracer(){
		click_sound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racer");
	}
	public void setting(){
		click_sound ();
		menu.SetActive (false);
		settingDialogue.SetActive (true);
		showNativelargeandBanner ();
	}
	public void store_View(){
		click_sound ();
		isPlay = true;
		anim_played = false;
		// anim_played goes back to true after 2 s, about when the reversed menu clip and the panel
		// swap have finished.
		Invoke ("anim_played_set", 2);
		play_click_anim ();
		bg_Store_Sprite.SetActive (true);
		bg_Menu_Sprite.SetActive (false);
		Store_Manager.instance.plane_price_refresh ();
		Invoke ("activate_container_Slider", 2.01f);

	}

	public void backToMenu(){
		click_sound ();
		isEscape = false;
		back_2_menu ();
		static_plane.SetActive (true);
		isPlay = false;
		Hide_NativelargeandBanner ();
	}

	void back_2_menu(){
		// Same reverse-playback technique as play_click_anim. back_2_menu_anim resets the speed
		// after 1 s and closes both the levels and settings panels.
		setting_ani ["setting_anim 1"].speed = -1;
		setting_ani ["setting_anim 1"].time = setting_ani ["setting_anim 1"].length;
		setting_ani.Play ("setting_anim 1");
		Invoke ("back_2_menu_anim", 1);
	}

	void back_2_menu_anim(){
		menu.SetActive (true);
		levelsDialogue.SetActive (false);
		settingDialogue.SetActive (false);
		setting_ani ["setting_anim 1"].speed = 1;
	}
	public void levelToMenu(){
		click_sound ();
		isEscape = false;
		level_2_menu ();
		static_plane.SetActive (true);
		isPlay = false;
	}

	void level_2_menu(){
		// Reverses the levels clip. After 1 s, level_2_menu_activation returns to the store (not
		// the main menu) and restores forward speed.
		level_ani ["levels_anim"].speed = -1;
		level_ani ["levels_anim"].time = level_ani ["levels_anim"].length;
		level_ani.Play ("levels_anim");
		Invoke ("level_2_menu_activation", 1);
	}

	void level_2_menu_activation(){
		levelsDialogue.SetActive (false);
		store_obj.SetActive (true);
		level_ani ["levels_anim"].speed = 1;
	}

	public void storeToMenu(){
		click_sound ();
		storeToMenu_anim_play ();
		bg_Store_Sprite.SetActive (false);
		bg_Menu_Sprite.SetActive (true);
		static_plane.SetActive (true);
		Store_Manager.instance.enable_plane_OnBack ();
		isPlay = false;
	}
	void storeToMenu_anim_play(){
		// No animation is played here; the store is simply swapped for the menu after 0.5 s.
		Invoke ("store_2_menu",.5f);
	}
		
	void store_2_menu(){
		store_obj.SetActive (false);
		menu.SetActive (true);
	}
	
	/// <summary>
	/// Clears isEscape so the next Escape is treated as a fresh close request after the quit
	/// dialogue is dismissed.
	/// </summary>
	public void noButton(){
		print ("nobutton");
		click_sound ();
		isEscape = false;
		play_quit ();
		Hide_NativelargeandBanner ();
	}

	public void yesButton(){		
		click_sound ();
		Application.Quit ();
	}

	public void startLevel(){		
		// Looks the slider manager up by object name on each call, so an object named "SliderMgr"
		// with a sliderMgr component must exist in the scene.
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
	}


	/// <summary>
	/// Only swaps the icons from this component's own isSound flag. The saved setting is changed by
	/// MenuSound_click.
	/// </summary>
	public void sound(){
		isSound = !isSound;
		if (isSound) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		} else {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
	}

	public void music(){
		isMusic = !isMusic;
		if (isMusic) {
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		} else {
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
	}

	public void MenuSound_click(bool status){
		soundOff.SetActive (!status);
		soundOn.SetActive (status);

		// Forces the current value to the opposite of the requested state before toggling, so the
		// saved result always matches status. For true: 0 is stored as 1 - 0 = 1 (on). For false:
		// 1 becomes 0 (off).
		if (status) {
			MyAudioSettings.soundEffects = 0;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings ();
		} else {
			MyAudioSettings.soundEffects = 1;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings ();
		}

		// The audio player then re-reads the new setting for the plane and flying sounds.
		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();
	}

	public void MenuMusic_click(bool status){

		musicOff.SetActive (!status);
		musicOn.SetActive (status);

		// Same forcing trick as the effects toggle, saved under "BackgroundSound": status true
		// ends as 1, false as 0.
		if (status) {
			MyAudioSettings.background = 0;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings ();
		} else {
			MyAudioSettings.background = 1;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings ();
		}

		PlaySound.instance.BgMusicCheck ();
	}

	/// <summary>
	/// Each level button follows the same sequence: record the level, update the label and
	/// highlight, restart the typewriter text for that level's objective, then enable Start if
	/// unlocked. The video panel opens only when the level is exactly one past the unlock count.
	/// </summary>
	public void level1_Button(){
		level_number = 1;	
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		// Stops the previous level's typing coroutine (and any video-loading text) so two
		// objectives never type into the labels at once.
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		// level_unlocked starts at 1 and is never lowered here, so level 1 always enables Start.
		// This method has no else branch to show the disabled button.
		if (level_unlocked >= 1) {
			start.SetActive (true);
			start_disable.SetActive (false);
		}

		click_sound ();
	}
	public void  level2_Button(){
		level_number = 2;
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		if (level_unlocked >= 2) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);

			// Example: with level_unlocked = 1, tapping level 2 shows the video panel; with
			// level_unlocked = 0, Start stays disabled and no panel opens.
			if (level_unlocked == 1) {
				video_panel.SetActive (true);
			}
		}

		click_sound ();
	}
	public void  level3_Button(){
		level_number = 3;
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		if (level_unlocked >= 3) {
			start.SetActive (true);
			start_disable.SetActive (false);
			// Reaching level 3 unlocked also removes the shared lock overlay that
			// level_unlocked_refresh otherwise clears only above 3.
			locked_levels.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);

			if (level_unlocked == 2) {
				video_panel.SetActive (true);
			}
		}

		click_sound ();
	}
	public void  level4_Button(){
		level_number = 4;	
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		if (level_unlocked >= 4) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);

			if (level_unlocked == 3) {
				video_panel.SetActive (true);
			}
		}

		click_sound ();
	}
	public void  level5_Button(){
		level_number = 5;	
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		if (level_unlocked >= 5) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);
			if (level_unlocked == 4) {
				video_panel.SetActive (true);
			}
		}
		click_sound ();
	}

	public void  level6_Button(){
		level_number = 6;	
		level_Number_Text.text = level_number + ""; 
		level_selection_pannel ();

		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());

		if (level_unlocked >= 6) {
			start.SetActive (true);
			start_disable.SetActive (false);
		} else {
			start.SetActive (false);
			start_disable.SetActive (true);

			if (level_unlocked == 5) {
				video_panel.SetActive (true);
			}
		}
		click_sound ();
	}

	/// <summary>
	/// Clears every mission label, then reveals the one for level_number and types its objective
	/// one character at a time. The mission array needs one label per level (six) and obj_text
	/// needs one string per level.
	/// </summary>
	IEnumerator print_text(){
		foreach (UnityEngine.UI.Text mission_text in mission) {
			mission_text.text = string.Empty;
		}

		switch (level_number) {
		case 1:
			mission [0].gameObject.SetActive (true);
			mission [0].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				// Letters are dropped, not queued, while the levels dialogue is hidden, so text
				// typed during that time never appears.
				if (levelsDialogue.activeInHierarchy) {
					mission [0].text += letter;
				}
				// Waits one frame and then letterPause seconds per character. With the default of
				// 0.2 s, a 20-character objective takes just over 4 s.
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 2:
			mission [1].gameObject.SetActive (true);
			mission [1].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				if (levelsDialogue.activeInHierarchy) {
					mission [1].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 3:
			mission [2].gameObject.SetActive (true);
			mission [2].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				if (levelsDialogue.activeInHierarchy) {
					mission [2].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 4:
			mission [3].gameObject.SetActive (true);
			mission [3].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				if (levelsDialogue.activeInHierarchy) {
					mission [3].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 5:
			mission [4].gameObject.SetActive (true);
			mission [4].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				if (levelsDialogue.activeInHierarchy) {
					mission [4].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		case 6:
			mission [5].gameObject.SetActive (true);
			mission [5].enabled = true;
			disable_text ();
			foreach (char letter in obj_text [level_number - 1].ToCharArray ()) {
				if (levelsDialogue.activeInHierarchy) {
					mission [5].text += letter;
				}
				yield return 0;
				yield return new WaitForSeconds (letterPause);
			}
			break;
		}
	}


	/// <summary>
	/// Turns off the Text component of every label except the current level's. The current one was
	/// enabled just before the call.
	/// </summary>
	void disable_text(){
		foreach (UnityEngine.UI.Text mission_text in mission) {
				if (mission_text != mission [level_number - 1]) {
					mission_text.enabled = false;
				}
		}
	}

	/// <summary>
	/// The buttons form two groups of three (levels 1-3 use indices 0-2, levels 4-6 use 3-5). Only
	/// the chosen level's group is updated, so the other group keeps whatever highlight it had.
	/// </summary>
	void level_selection_pannel(){
		switch (level_number) {
		case 1:
			levels_buttons [0].SetActive(true);
			levels_buttons [1].SetActive(false);
			levels_buttons [2].SetActive(false);

			levels_disable_buttons [0].SetActive(false);
			levels_disable_buttons [1].SetActive(true);
			levels_disable_buttons [2].SetActive(true);

			// Only the level 1 case touches plane_images; other levels leave those images as they
			// were.
			plane_images[0].SetActive(true);
			plane_images[1].SetActive(false);
			plane_images[2].SetActive(false);
			break;
		case 2:
			levels_buttons [0].SetActive(false);
			levels_buttons [1].SetActive(true);
			levels_buttons [2].SetActive(false);

			levels_disable_buttons [0].SetActive(true);
			levels_disable_buttons [1].SetActive(false);
			levels_disable_buttons [2].SetActive(true);
			break;
		case 3:
			levels_buttons [0].SetActive(false);
			levels_buttons [1].SetActive(false);
			levels_buttons [2].SetActive(true);

			levels_disable_buttons [0].SetActive(true);
			levels_disable_buttons [1].SetActive(true);
			levels_disable_buttons [2].SetActive(false);
			break;
		case 4:
			levels_buttons [3].SetActive(true);
			levels_buttons [4].SetActive(false);
			levels_buttons [5].SetActive(false);

			levels_disable_buttons [3].SetActive(false);
			levels_disable_buttons [4].SetActive(true);
			levels_disable_buttons [5].SetActive(true);
			break;
		case 5:
			levels_buttons [3].SetActive(false);
			levels_buttons [4].SetActive(true);
			levels_buttons [5].SetActive(false);

			levels_disable_buttons [3].SetActive(true);
			levels_disable_buttons [4].SetActive(false);
			levels_disable_buttons [5].SetActive(true);
			break;
		case 6:
			levels_buttons [3].SetActive(false);
			levels_buttons [4].SetActive(false);
			levels_buttons [5].SetActive(true);

			levels_disable_buttons [3].SetActive(true);
			levels_disable_buttons [4].SetActive(true);
			levels_disable_buttons [5].SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Case N checks "health_Index" only when level_played equals N - 1. A missing key reads as 0
	/// and passes; a negative value opens the ad-life dialogue instead of loading. When loading,
	/// the overlay shows at once and levelN runs 2 s later.
	/// </summary>
	public void load_level(){
		switch (level_number) {
		case 1:
			if (level_played == 0) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level1", 2);
				} else {	
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level1", 2);
			}

			break;
		case 2:
			if (level_played == 1) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level2", 2);
				} else {					
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level2", 2);
			}

			break;
		case 3:
			if (level_played == 2) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level3", 2);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level3", 2);
			}

			break;
		case 4:
			if (level_played == 3) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level4", 2);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level4", 2);
			}
			break;
		case 5:
			if (level_played == 4) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level5", 2);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level5", 2);
			}
			break;
		case 6:
			if (level_played == 5) {
				if (PlayerPrefs.GetInt ("health_Index") >= 0) {
					activate_loading ();
					Invoke ("level6", 2);
				} else {
					ad_life_dialogue.SetActive (true);
				}
			} else {
				activate_loading ();
				Invoke ("level6", 2);
			}
			break;
		}
		// Ads are hidden and the click plays whether or not the level actually starts loading.
		Hide_NativelargeandBanner ();
		click_sound ();
	}

	void activate_loading(){
		loading.SetActive (true);
	}

	void activate_temploading(){
		temploading.SetActive (true);
	}

	void deactivate_temploading(){
		temploading.SetActive (false);
	}

	/// <summary>
	/// Each levelN method passes N + 1 to enableSlider, so level 1 asks for slider 2 and level 6
	/// for slider 7.
	/// </summary>
	public void level1(){		
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(2);
	}

	public void level2(){
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(3);
	}

	public void level3(){
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(4);
	}

	public void level4(){
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(5);
	}

	public void level5(){
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(6);
	}

	public void level6(){
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(7);
	}


	/// <summary>
	/// Starts the animated waiting text and requests the rewarded video in the same frame; the text
	/// runs out on its own unless close_videoPanel stops it.
	/// </summary>
	public void watch_video(){
		is_videoForlevel = true;
			StopAllCoroutines ();
			show_loading_text (string.Empty);
			StartCoroutine (loading_video ());
			AdsManager.Instance.showUnityRewarded ();
	}

	/// <summary>
	/// Stops every coroutine on this component, including any objective text still being typed,
	/// before hiding the panel.
	/// </summary>
	public void close_videoPanel(){		
		StopAllCoroutines ();
		show_loading_text (string.Empty);		
		is_videoForlevel = false;
		video_panel.SetActive (false);
	}

	void click_sound(){
		PlaySound.instance.PlayButtonSound();
	}

	/// <summary>
	/// i grows by 0.05 per loop, and WaitForSeconds(0) yields at least one frame, so the loop lasts
	/// about 142 frames rather than 7.1 seconds. The dots cycle through one, two and three,
	/// changing every 0.5 of i, before the final message is shown for 1 s.
	/// </summary>
	IEnumerator loading_video(){
		float i = 0;

		show_loading_text ("please Wait video Loading");
		while(i < 7.1f){
			if (i > 0.1f && i < 0.5f) {
				show_loading_text ("please Wait video Loading.");
			} else if (i > 0.5f && i < 1f) {
				show_loading_text ("please Wait video Loading..");
			} else if (i > 1f && i < 1.5f) {
				show_loading_text ("please Wait video Loading...");
			} else if (i > 1.5f && i < 2f) {
				show_loading_text ("please Wait video Loading.");
			} else if (i > 2f && i < 2.5f) {
				show_loading_text ("please Wait video Loading..");
			} else if (i > 2.5f && i < 3f) {
				show_loading_text ("please Wait video Loading...");
			} else if (i > 3f && i < 3.5f) {
				show_loading_text ("please Wait video Loading.");
			} else if (i > 3.5f && i < 4f) {
				show_loading_text ("please Wait video Loading..");
			} else if (i > 4.5f && i < 5f) {
				show_loading_text ("please Wait video Loading...");
			} else if (i > 5f && i < 5.5f) {
				show_loading_text ("please Wait video Loading.");
			} else if (i > 5.5f && i < 6f) {
				show_loading_text ("please Wait video Loading..");
			} else if (i > 6.5f && i < 7f) {
				show_loading_text ("please Wait video Loading...");
			}
			i += 0.05f;
			yield return new WaitForSeconds (0f);
		}
		show_loading_text ("Video Not found!");
		yield return new WaitForSeconds (1f);
		show_loading_text (string.Empty);
	}

	/// <summary>
	/// Does nothing when no label is assigned, so the waiting coroutine can run in scenes without
	/// one.
	/// </summary>
	void show_loading_text(string text){
		if (loading_video_text) {
			loading_video_text.text = text;
		}
	}

	/// <summary>
	/// Paired with Hide_NativelargeandBanner; the menu calls the two around opening and closing the
	/// settings and quit overlays.
	/// </summary>
	public void showNativelargeandBanner ()
	{
		AdsManager.Instance.showNativeAds ("large");
		AdsManager.Instance.showBanner ();
	}

	public void Hide_NativelargeandBanner ()
	{
		AdsManager.Instance.hideLargeNativeAd ();
		AdsManager.Instance.hideBanner ();
	}
}
/// <summary>
/// Keeps the music and effects flags in static fields so other scripts can read them without a
/// reference; 1 means on and 0 means off.
/// </summary>
public class MyAudioSettings : MonoBehaviour
{
	/// <summary>
	/// Defaults to on until Awake finds a saved "BackgroundSound" value.
	/// </summary>
	public static int background = 1;                     
	public static int soundEffects = 1;                   

	private void Awake ()
	{
		// Global volume is muted while the saved settings load and restored to full afterwards.
		AudioListener.volume = 0;
		if (PlayerPrefs.HasKey ("SFX")) {							//sound effects 
			soundEffects = PlayerPrefs.GetInt ("SFX");
		}

		if (PlayerPrefs.HasKey ("BackgroundSound")) {			 //background music   
			background = PlayerPrefs.GetInt ("BackgroundSound");	
		}
		AudioListener.volume = 1;
	}

	public static int ToggleSaveSoundEffectsSettings ()
	{
		// Writes the inverse of the current value, saves to disk immediately and returns what was
		// stored. Callers must assign the return value back, as the menu handlers do; otherwise
		// the static field and the saved value disagree.
		PlayerPrefs.SetInt ("SFX", 1 - soundEffects);
		PlayerPrefs.Save ();
		return PlayerPrefs.GetInt ("SFX");
	}

	public static int ToggleSaveBackgroundSoundSettings ()
	{
		PlayerPrefs.SetInt ("BackgroundSound", 1 - background);
		PlayerPrefs.Save ();
		return PlayerPrefs.GetInt ("BackgroundSound");
	}
}
