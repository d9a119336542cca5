/*
 * Checks the menu scene that Play's constructor has already loaded, through button commands, saved
 * prefs, audio mutes and the console lines logged for sounds, ads, links and shares. Many panels
 * switch only after an animation, so the tests assert on both sides of that delay. Level buttons,
 * the video offer and load_level together decide whether a level may start, based on
 * level_Unlocked and the saved cash.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void Saved_sound_settings_of_0_show_the_off_icons_and_none_saved_shows_the_on_icons () {
		// With no saved SFX or BackgroundSound pref, both on icons show.
		Assert.True (Menu.soundOn.activeSelf && Menu.musicOn.activeSelf);
		Assert.False (Menu.soundOff.activeSelf || Menu.musicOff.activeSelf);

		PlayerPrefs.SetInt ("SFX", 0);
		PlayerPrefs.SetInt ("BackgroundSound", 0);
		// Reloading scene 1 makes the menu read the saved 0 values.
		Host.Load (1);
		Do ("wait 0.1");
		Assert.True (Menu.soundOff.activeSelf && Menu.musicOff.activeSelf);
		Assert.False (Menu.soundOn.activeSelf || Menu.musicOn.activeSelf);
	}

	[Fact]
	public void Settings_save_and_apply_the_sound_switches_and_swap_the_panels () {
		Do ("setting");
		Assert.True (Menu.settingDialogue.activeSelf);
		Assert.False (Menu.menu.activeSelf);

		// Passing false switches each sound off, saving 0 and muting the bgMusic and planeSound
		// sources.
		Do ("MenuSound_click false", "MenuMusic_click false");
		Assert.Equal (0, PlayerPrefs.GetInt ("SFX"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BackgroundSound"));
		Assert.True (Obj ("bgMusic").GetComponent<AudioSource> ().mute);
		Assert.True (Obj ("planeSound").GetComponent<AudioSource> ().mute);
		Assert.True (Menu.soundOff.activeSelf && Menu.musicOff.activeSelf);
		// With SFX off, pressing more must log no new buttonSound.
		int clicks = Count ("sound: buttonSound");
		Do ("more");
		Assert.Equal (clicks, Count ("sound: buttonSound"));

		Do ("MenuSound_click true", "MenuMusic_click true");
		Assert.Equal (1, PlayerPrefs.GetInt ("SFX"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BackgroundSound"));
		Assert.False (Obj ("bgMusic").GetComponent<AudioSource> ().mute);
		Assert.False (Obj ("planeSound").GetComponent<AudioSource> ().mute);

		Do ("backToMenu", "wait 1.1");
		Assert.True (Menu.menu.activeSelf);
		Assert.False (Menu.settingDialogue.activeSelf);
	}

	[Fact]
	public void Play_and_store_View_show_the_store_with_the_saved_cash_after_the_menu_animation () {
		PlayerPrefs.SetInt ("health_Index", 1234);
		// The store appears between 0.5 s and 1.1 s after play, showing the saved 1234 and only
		// plane_models0 active, with plane_number reset to 0.
		Do ("play", "wait 0.5");
		Assert.False (Menu.store_obj.activeSelf);
		Do ("wait 0.6");
		Assert.True (Menu.store_obj.activeSelf);
		Assert.False (Menu.menu.activeSelf);
		Assert.Equal ("CASH: 1234", Obj ("cash_text").GetComponent<Text> ().text);
		Assert.Equal (new[] { "plane_models0" }, Host.Objects.Where (o => o.name.StartsWith ("plane_models") && o.activeSelf).Select (o => o.name));

		Do ("storeToMenu", "wait 0.6");
		Assert.True (Menu.menu.activeSelf);
		Assert.False (Menu.store_obj.activeSelf);

		Do ("store_View", "wait 1.1");
		Assert.True (Menu.store_obj.activeSelf);
		Assert.True (Menu.bg_Store_Sprite.activeSelf);
	}

	[Fact]
	public void A_level_button_types_its_objective_and_sets_start_by_the_unlocked_levels () {
		// The objective types out over time: at 0.5 s the text is a 1 to 4 character prefix, and
		// by 10 s it is the whole objective.
		Do ("select_level_dialogue", "level1_Button", "wait 0.5");
		Assert.StartsWith (Menu.mission [0].text, Scenes.objectives [0]);
		Assert.InRange (Menu.mission [0].text.Length, 1, 4);
		Do ("wait 10");
		Assert.Equal (Scenes.objectives [0], Menu.mission [0].text);
		Assert.True (Menu.start.activeSelf);
		Assert.False (Menu.start_disable.activeSelf);

		// With only level 1 unlocked, level 2 disables start and offers the video. Level 3, two
		// beyond, gets no offer.
		Do ("level2_Button");
		Assert.False (Menu.start.activeSelf);
		Assert.True (Menu.start_disable.activeSelf);
		Assert.True (Menu.video_panel.activeSelf);

		Do ("close_videoPanel", "level3_Button");
		Assert.False (Menu.start.activeSelf);
		Assert.False (Menu.video_panel.activeSelf);
	}

	[Fact]
	public void Watching_the_video_unlocks_the_offered_level_and_closing_it_gives_nothing () {
		Do ("select_level_dialogue", "level2_Button", "close_videoPanel");
		Assert.False (Menu.video_panel.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("level_Unlocked"));

		// watch_video logs one rewarded video and raises level_Unlocked from 1 to 2, after which
		// level 2 can start.
		Do ("level2_Button", "watch_video");
		Assert.Equal (1, Count ("ad: rewardedVideo"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_Unlocked"));
		Assert.False (Menu.video_panel.activeSelf);
		Do ("level2_Button");
		Assert.True (Menu.start.activeSelf);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	public void Load_level_loads_the_chosen_levels_own_scene_after_2_s (int level) {
		// At 1.9 s the loading panel shows and scene 1 is still loaded; by 2.1 s the scene is
		// level + 1.
		Do ("select_level_dialogue", $"level{level}_Button", "load_level", "wait 1.9");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Menu.loading.activeSelf);
		Do ("wait 0.2");
		Assert.Equal (level + 1, Application.loadedLevel);
	}

	[Fact]
	public void A_negative_cash_at_the_levels_slot_shows_the_ad_for_life_dialog_instead () {
		// With a negative saved cash, the menu scene stays even after 3 s and the ad-for-life
		// dialog opens.
		PlayerPrefs.SetInt ("health_Index", -1);
		Do ("select_level_dialogue", "level1_Button", "load_level", "wait 3");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Menu.ad_life_dialogue.activeSelf);
	}

	[Fact]
	public void Back_opens_and_closes_the_quit_dialog_and_steps_back_from_the_levels_and_the_store () {
		Do ("back", "wait 0.2");
		Assert.True (Menu.quitDialogue.activeSelf);
		Assert.False (Menu.menu.activeSelf);
		Do ("back", "wait 0.2");
		Assert.False (Menu.quitDialogue.activeSelf);
		Assert.True (Menu.menu.activeSelf);

		// Back steps from the levels panel to the store, then from the store to the menu.
		Do ("play", "wait 3", "select_level_dialogue", "back", "wait 1.1");
		Assert.False (Menu.levelsDialogue.activeSelf);
		Assert.True (Menu.store_obj.activeSelf);
		Do ("back", "wait 0.6");
		Assert.False (Menu.store_obj.activeSelf);
		Assert.True (Menu.menu.activeSelf);

		// yesButton on the quit dialog sets Host.quit.
		Do ("yesButton");
		Assert.True (Host.quit);
	}

	[Fact]
	public void More_the_game_links_and_share_hand_on_their_addresses () {
		Do ("more", "link_modrenGalaxy", "link_VrXracer", "share");
		// More and the two links each log a distinct https open, and share logs one line carrying
		// an https address.
		Assert.Equal (3, Lines.Where (l => l.StartsWith ("open: https://")).Distinct ().Count ());
		Assert.Single (Lines, l => l.StartsWith ("share: ") && l.Contains (" https://"));
	}

	[Fact]
	public void The_cars_wheels_turn_Speed_degrees_a_second_about_their_down_axis () {
		// Every wheel's yaw moves −90 degrees in 1 s from ItemOne's starting yaw, wrapped into 0
		// to 360, with x and z summing to 0.
		float before = Obj ("ItemOne").transform.eulerAngles.y;
		Do ("wait 1");
		foreach (string wheel in new[] { "ItemOne", "ItemTwo", "ItemThree", "ItemFour" }) {
			Vector3 angles = Obj (wheel).transform.eulerAngles;
			Assert.Equal ((before - 90 + 360) % 360, angles.y, 1);
			Assert.Equal (0, angles.x + angles.z);
		}
	}
}
