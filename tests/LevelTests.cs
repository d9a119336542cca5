/*
 * Drives whole levels through the Play base class's command runner. After each step it checks
 * saved prefs, visible objects, the time scale, and the sounds and ads logged to the console. Each
 * test starts from the fresh menu that Play's constructor loads, with empty prefs and cash of
 * 100000, and StartLevel waits 3 s so the level scene is in place. Commands such as "throttle",
 * "contact <tag>" and "wait <s>" advance the run in order, so asserts placed between waits pin
 * down timings. Entering level 1 leaves 99900, so its fee is 100.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	/// <summary>
	/// Indexes of the active fuel gauge steps, in ascending order, read afresh from the current
	/// scene on each use.
	/// </summary>
	int[] ShownFuel => Enumerable.Range (0, Level.fuel.Length).Where (i => Level.fuel [i].activeSelf).ToArray ();

	[Fact]
	public void Entry_charges_the_fee_on_the_first_in_order_entry_only_and_needs_the_cash () {
		// Picking plane 2 before entry lets the asserts check that only that plane's
		// HeliController is enabled and plane 0's is not.
		Store_Manager.plane_number = 2;
		StartLevel (1);
		// Scene index is level + 1, so level 1 is scene 2 and the menu is scene 1.
		Assert.Equal (2, Application.loadedLevel);
		// 100000 start cash minus level 1's fee of 100 gives 99900, and level_played records the
		// in-order entry as 1.
		Assert.Equal (99900, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_played"));
		Assert.Equal ("CASH: 99900", Level.life_Health.text);
		Assert.True (Level.gamePlay.activeSelf);
		Assert.True (Level.Player_Collection [2].GetComponent<HeliController> ().enabled);
		Assert.False (Level.Player_Collection [0].GetComponent<HeliController> ().enabled);

		// With level_played already 1, a restart charges nothing, so cash stays 99900.
		Do ("onRestartClick", "wait 1");
		Assert.Equal (99900, PlayerPrefs.GetInt ("health_Index"));

		// Resetting level_played to 0 makes the restart a first in-order entry again, but 50 is
		// below the 100 fee. So the cash alert shows instead of gameplay, and neither pref
		// changes.
		PlayerPrefs.SetInt ("health_Index", 50);
		PlayerPrefs.SetInt ("level_played", 0);
		Do ("onRestartClick", "wait 1");
		Assert.True (Level.Alert.activeSelf);
		Assert.False (Level.gamePlay.activeSelf);
		Assert.Equal (50, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level_played"));
	}

	[Fact]
	public void The_throttle_hint_plays_on_the_demo_level_until_the_throttle_passes_half () {
		StartLevel (1);
		Do ("wait 2");
		Assert.True (Level.gamePlay.GetComponent<Animation> ().IsPlaying ("throttle_slide"));
		// Throttle 0.4 is under half, so the hand hint stays. Going to 0.6 passes half, saves Demo
		// as 1 and hides both hint objects.
		Do ("throttle 0.4", "wait 0.5");
		Assert.True (Level.hand.activeSelf);
		Do ("throttle 0.6", "wait 0.3");
		Assert.Equal (1, PlayerPrefs.GetInt ("Demo"));
		Assert.False (Level.hand.activeSelf);
		Assert.False (Level.handle_anim.activeSelf);
	}

	[Fact]
	public void Fuel_burns_a_step_every_5_s_after_throttle_and_landing_and_alerts_at_one_step_left () {
		StartLevel (1);
		// Throttle alone burns nothing: after 6 s all 11 steps still show.
		Do ("throttle 1", "wait 6");
		Assert.Equal (11, ShownFuel.Length);
		Do ("contact Landing", "wait 5");
		// After landing, a single step stays active and its index is the fuel left, so the first 5
		// s tick moves from 11 shown to index 10.
		Assert.Equal (new[] { 10 }, ShownFuel);
		Do ("wait 40");
		// 40 s is 8 more ticks, and 10 − 8 = 2, still with no alert.
		Assert.Equal (new[] { 2 }, ShownFuel);
		Assert.False (Level.alert_fuel.activeSelf);
		Do ("wait 5");
		// The next tick opens the low-fuel alert instead of moving the gauge, which stays at index
		// 2.
		Assert.True (Level.alert_fuel.activeSelf);
		Assert.Equal (new[] { 2 }, ShownFuel);

		// Closing the offer hides the alert and brings back the fuel counter background.
		Do ("close_fuel_bonus");
		Assert.False (Level.alert_fuel.activeSelf);
		Assert.True (Level.fuel_Counter_bg.activeSelf);
	}

	[Fact]
	public void Bonus_fuel_refills_the_gauge_and_the_refill_runs_out_into_fuel_end_force () {
		// BurnToAlert waits 51 s past landing, just after the tenth 5 s tick, so the alert is open
		// here.
		BurnToAlert ();
		Do ("Bonus_fuel");
		// Taking the bonus requests exactly one rewarded video, counted from the console log.
		Assert.Equal (1, Count ("ad: rewardedVideo"));
		Assert.False (Level.alert_fuel.activeSelf);
		Do ("wait 5");
		// One 5 s tick after the refill, the gauge reads index 9.
		Assert.Equal (new[] { 9 }, ShownFuel);

		// The alert opens once a level, so the refill burns down to the end.
		Do ("wait 50");
		Assert.False (Level.alert_fuel.activeSelf);
		// Once the fuel is gone the player no longer moves: its position one second later is
		// unchanged.
		Vector3 stopped = Level.player.transform.position;
		Do ("wait 1");
		Assert.Equal (stopped, Level.player.transform.position);
		// Hitting water after running dry shows the fuel-end text, not the wrong-landing message,
		// the reverse of the crash test below.
		Do ("contact Water", "wait 0.1");
		Assert.True (Level.fuel_end_text.activeSelf);
		Assert.False (Level.Wrong_Landing.activeSelf);
	}

	[Fact]
	public void The_cash_alert_is_lifted_by_the_rewarded_video_or_a_bought_bundle () {
		// 50 cash is below level 1's 100 fee, so entry stops at the cash alert.
		PlayerPrefs.SetInt ("health_Index", 50);
		StartLevel (1);
		Assert.True (Level.Alert.activeSelf);
		Do ("Bonus_health", "wait 1");
		Assert.Equal (2, Application.loadedLevel);
		// The video grants 10000 and the fee is then taken: 50 + 10000 − 100 = 9950.
		Assert.Equal (50 + 10000 - 100, PlayerPrefs.GetInt ("health_Index"));
		Assert.False (Level.Alert.activeSelf);
		Assert.True (Level.gamePlay.activeSelf);

		// Cash is reset to 50 before each bundle, yet the expected value is the grant minus the
		// fee, e.g. 200000 − 100 = 199900. So a bundle sets the cash rather than adding to the 50.
		foreach (var (bundle, cash) in new[] { ("inap_player_Health_granted", 200000), ("inap_player_Health_granted2", 500000) }) {
			PlayerPrefs.SetInt ("health_Index", 50);
			PlayerPrefs.SetInt ("level_played", 0);
			Do ("onRestartClick", "wait 1");
			Assert.True (Level.Alert.activeSelf);
			Do (bundle, "wait 1");
			Assert.Equal (cash - 100, PlayerPrefs.GetInt ("health_Index"));
			Assert.False (Level.Alert.activeSelf);
		}
	}

	[Fact]
	public void Pause_and_Back_freeze_time_after_0_2_s_and_resume_and_Back_undo_it () {
		StartLevel (1);
		// The freeze lags 0.2 s: at 0.1 s the time scale is still 1, and by 0.3 s it is 0.
		Do ("onPauseClick", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Level.pauseDialogue.activeSelf);
		Assert.False (Level.gamePlay.activeSelf);

		Do ("onResumeClick", "wait 0.3");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Level.pauseDialogue.activeSelf);
		Assert.True (Level.gamePlay.activeSelf);

		// Back toggles the pause: the first press pauses like onPauseClick and the second resumes.
		Do ("back", "wait 0.3");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Level.pauseDialogue.activeSelf);
		Do ("back", "wait 0.3");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Level.pauseDialogue.activeSelf);
	}

	[Fact]
	public void Back_while_the_low_fuel_alert_shows_closes_the_alert_instead_of_pausing () {
		BurnToAlert ();
		// Back is spent on the open fuel alert, so no pause dialog opens and time keeps running at
		// 1.
		Do ("back", "wait 0.3");
		Assert.False (Level.alert_fuel.activeSelf);
		Assert.True (Level.fuel_Counter_bg.activeSelf);
		Assert.False (Level.pauseDialogue.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>
	/// Rows are sprites collected, score text, stars shown and cash earned. 0 sprites give 2000,
	/// one star and no cash; 3 give 8000, two stars and 10000; 4 give 10000, three stars and 20000.
	/// </summary>
	[Theory]
	[InlineData (0, "2000", 1, 0)]
	[InlineData (3, "8000", 2, 10000)]
	[InlineData (4, "10000", 3, 20000)]
	public void Finish_after_N_sprites_gives_the_score_stars_and_cash_of_N_once (int sprites, string score, int stars, int cash) {
		StartLevel (1);
		for (int i = 0; i < sprites; i++) {
			Do ("contact Sprite");
		}
		// Finish is touched twice, 3 s apart, so the result must apply once: one completeSound and
		// the reward added once.
		Do ("contact Finish", "wait 3", "contact Finish", "wait 1");
		Assert.True (Level.completeDialogue.activeSelf);
		Assert.False (Level.gamePlay.activeSelf);
		Assert.Equal (score, Level.cashEarned.text);
		Assert.Equal (cash.ToString (), Level.lifeCash.text);
		Assert.Equal (stars, Level.stars_on_Complete.Count (s => s.activeSelf));
		// Cash is the 99900 left after the fee plus the row's reward.
		Assert.Equal (99900 + cash, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_Unlocked"));
		Assert.Equal (1, Count ("sound: completeSound"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Completing_an_earlier_level_keeps_a_higher_unlock () {
		// Finishing level 1 would unlock level 2, but the saved 5 is kept.
		PlayerPrefs.SetInt ("level_Unlocked", 5);
		StartLevel (1);
		Do ("contact Finish", "wait 0.1");
		Assert.True (Level.completeDialogue.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("level_Unlocked"));
	}

	[Theory]
	[InlineData ("Water")]
	[InlineData ("Environment")]
	public void A_crash_with_fuel_left_shows_the_wrong_landing_fail_screen_once (string tag) {
		StartLevel (1);
		// The second contact 3 s later must not fail the level again: one failedSound and one
		// video ad.
		Do ($"contact {tag}", "wait 3", $"contact {tag}", "wait 1");
		Assert.True (Level.failedDialogue.activeSelf);
		Assert.True (Level.Wrong_Landing.activeSelf);
		Assert.False (Level.fuel_end_text.activeSelf);
		Assert.Equal (1, Count ("sound: failedSound"));
		Assert.Equal (1, Count ("ad: video"));
	}

	[Fact]
	public void A_mission_time_out_fails_the_level_with_neither_message () {
		StartLevel (1);
		// Counted from StartLevel's return, the timer fails the level between 179 s and 181 s.
		Do ("wait 179");
		Assert.False (Level.failedDialogue.activeSelf);
		Do ("wait 2");
		Assert.True (Level.failedDialogue.activeSelf);
		Assert.False (Level.Wrong_Landing.activeSelf);
		Assert.False (Level.fuel_end_text.activeSelf);
	}

	[Fact]
	public void After_a_result_Continue_opens_the_store_menu_and_next_restart_load_their_scenes () {
		StartLevel (1);
		// Continue after a finish goes back to scene 1 with the store open, not the main menu.
		Do ("contact Finish", "wait 3", "Continue", "wait 1.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Menu.store_obj.activeSelf);
		Assert.False (Menu.menu.activeSelf);

		StartLevel (1);
		// onMenuClick disables the heli and shark controllers at once, before the scene change
		// that follows within 0.1 s.
		Do ("onMenuClick");
		Assert.False (Level.player.GetComponent<HeliController> ().enabled);
		Assert.False (Level.shark.GetComponent<sharkMovement> ().enabled);
		Do ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Menu.menu.activeSelf);

		StartLevel (2);
		// onNextClick from level 2 loads scene 1, the menu, not level 3's scene.
		Do ("onNextClick", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);

		StartLevel (2);
		// Restart after a water crash reloads level 2's own scene, index 3, with the fail dialog
		// closed.
		Do ("contact Water", "wait 3", "onRestartClick", "wait 0.1");
		Assert.Equal (3, Application.loadedLevel);
		Assert.False (Level.failedDialogue.activeSelf);
	}

	[Fact]
	public void Full_throttle_plays_the_checkpoint_sound_once_when_first_within_70_units () {
		StartLevel (1);
		// At full throttle the heli is not yet within 70 units at 1.2 s but is by 1.8 s. The sound
		// then stays at one play for 10 s more.
		Do ("throttle 1", "wait 1.2");
		Assert.Equal (0, Count ("sound: passThroughSound"));
		Do ("wait 0.6");
		Assert.Equal (1, Count ("sound: passThroughSound"));
		Do ("wait 10");
		Assert.Equal (1, Count ("sound: passThroughSound"));
	}

	[Fact]
	public void The_shark_moves_toward_its_target_each_frame () {
		StartLevel (1);
		Transform shark = Level.shark.transform, target = Level.shark.GetComponent<sharkMovement> ().target;
		float before = Vector3.Distance (shark.position, target.position);
		Do ("wait 1");
		// The shark closes 5 units in 1 s, checked to 2 decimal places.
		Assert.Equal (before - 5, Vector3.Distance (shark.position, target.position), 2);
	}

	[Theory]
	[InlineData (4, 3000)]
	[InlineData (5, 4000)]
	[InlineData (6, 5000)]
	public void The_last_levels_charge_their_fee_when_reached_in_order (int level, int fee) {
		// Setting level_played one below the level makes the entry in order, so the fee is
		// charged: level 4 leaves 100000 − 3000 = 97000.
		PlayerPrefs.SetInt ("level_played", level - 1);
		StartLevel (level);
		Assert.Equal (level + 1, Application.loadedLevel);
		Assert.Equal (100000 - fee, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (level, PlayerPrefs.GetInt ("level_played"));
	}
}
