using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad hub, made on first use. A finished rewarded video hands its reward to whoever
/// asked for it: a level unlock in the menu, else a fuel refill, else the level's cash.
/// </summary>
public class AdsManager {
	static AdsManager instance;

	public static AdsManager Instance {
		get {
			if (instance == null) {
				instance = new AdsManager ();
			}
			return instance;
		}
	}

	public void showUnityRewarded(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = rewarded_result });
		}
	}

	void rewarded_result(ShowResult result){
		if (result != ShowResult.Finished) {
			return;
		}
		if (Menu_Manager.is_videoForlevel) {
			PlayerPrefs.SetInt ("level_Unlocked", PlayerPrefs.GetInt ("level_Unlocked") + 1);
			Menu_Manager.instance.level_unlocked_refresh ();
			Menu_Manager.instance.close_videoPanel ();
		} else if (Game_Manager.isreward) {
			Game_Manager.instance.bonus_fuel_granted (10);
		} else if (Game_Manager.ad_bonus_health) {
			Game_Manager.instance.bonus_health_granted ();
		}
	}

	void show_video(){
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video", null);
		}
	}

	public void ShowInterstitail(){
		show_video ();
	}

	public void showUnityHeyzap(){
		show_video ();
	}

	public void showUnityApplovin(){
		show_video ();
	}

	public void showHeyzapUnityApplovin(){
		show_video ();
	}

	public void showUnityApplovinHeyzap(){
		show_video ();
	}

	public void showBanner(){
		Advertisement.Banner.Show ("banner");
	}

	public void hideBanner(){
		Advertisement.Banner.Hide ();
	}

	public void HideBanner(){
		hideBanner ();
	}

	public void showNativeAds(string size){
		Advertisement.Banner.Show ("native_" + size);
	}

	public void hideLargeNativeAd(){
		Advertisement.Banner.Hide ();
	}
}
