/*
 * Runs one gameplay scene: it picks the aircraft chosen in the store, charges a one-time cash fee
 * for levels 2 to 7, starts play after a delay set by the level type, and polls static flags each
 * frame to show the pause, complete or failed screens. Progress is kept in PlayerPrefs under
 * "level_played", "health_Index" (cash), "p_Cash" (score), "level_Unlocked" and "Demo". Static
 * flags such as isComplete and isFailed are only reset and read here. A fuel gauge steps down
 * through InvokeRepeating on changeFuelImage and raises a single low-fuel alert, which is answered
 * through Bonus_fuel and bonus_fuel_granted or dismissed with close_fuel_bonus. Many steps run
 * through Invoke by method name, and scene changes go through sliderMgr.enableSlider, using either
 * the current scene index or menuLevelNumber.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour
{

    public GameObject shark;
    /// <summary>
    /// Set true by Bonus_fuel and false by bonus_fuel_granted, so it is true only while a fuel
    /// reward is pending.
    /// </summary>
    public static bool isreward;
    /// <summary>
    /// The first label is written by show_loading_text and the second by show_loading__text. Both
    /// writers check for null, so either label may be left unassigned.
    /// </summary>
    public Text loading_video_text, loading_video__text;
    /// <summary>
    /// isEmergencylanding and isLevel4 choose the start delay in level_type. isDemo_level starts
    /// the repeating throttle hint in Start.
    /// </summary>
    public bool isDemo_level, isEmergencylanding, isLevel4;
    public GameObject segull;
    /// <summary>
    /// Static, so the values carry over between scene loads. Start clears both flags on every load.
    /// </summary>
    public static bool isPause, isComplete;
    /// <summary>
    /// Latch that lets the completion branch in Update run only once per load. Start sets it back
    /// to true.
    /// </summary>
    bool isCompleteOnce;
    public static bool isLevelShow, isFailed;
    /// <summary>
    /// The player's cash, saved under "health_Index". 100000 is only the starting amount written
    /// on a first run.
    /// </summary>
    public static int current_Level_unlocked = 1, cash = 100000;
    public Text current_level_text;
    /// <summary>
    /// Holds Application.loadedLevel so the reload paths can pass the current scene's index to
    /// enableSlider.
    /// </summary>
    int currentLevelNumber;
    /// <summary>
    /// Scene index passed to enableSlider by Continue, onMenuClick and onNextClick.
    /// </summary>
    public int menuLevelNumber = 1;
    /// <summary>
    /// Picks the entry fee in show_health and the ad payout in bonus_health_granted. Values outside
    /// 2 to 7 match no case in either method.
    /// </summary>
    public int current_Level = 1;
    /// <summary>
    /// Indexed by Store_Manager.plane_number. Entries 0 to 4 get their HeliController enabled in
    /// Start; entries 5 and 6 do not.
    /// </summary>
    public GameObject[] Player_Collection;
    public GameObject player;
    public GameObject gamePlay;
    Animation play_anim;
    public GameObject pauseDialogue, completeDialogue, failedDialogue, scoreObj, joyStick, Camera_Start_anim;
    public Camera main_Camera;
    Text scoreText;
    public static int score;
    /// <summary>
    /// Starts at 0 on each load and receives the completion reward once, which is then added to the
    /// static score.
    /// </summary>
    int current_score;
    public GameObject loading;
    public Text life_Health;
    public GameObject Alert;
    /// <summary>
    /// Reset to 0 in Start. At completion its value decides the stars, the score and the cash
    /// bonus.
    /// </summary>
    public static int sprite_obj_count;
    public GameObject[] stars_on_Complete;
    public static bool isLevel_Continue;
    public Text cashEarned, lifeCash;
    public GameObject throtle_Slider;
    Slider th_Slider;
    public GameObject handle_anim, hand;
    /// <summary>
    /// Latch so the failed branch in Update runs once per load.
    /// </summary>
    bool isFailedOnce = true, isCamera;
    /// <summary>
    /// Set true by Bonus_health and false by Bonus_fuel, so it records which of the two requests
    /// the rewarded ad was last opened for.
    /// </summary>
    public static bool ad_bonus_health = true;
    public GameObject squareCheckPoint;
    /// <summary>
    /// Cleared after the first pass-through sound, so the sound plays once per load.
    /// </summary>
    bool isSquare_Sound = true;
    int player_number;
    public HeliController hel;
    public sharkMovement shark1;
    public static Game_Manager instance;
    /// <summary>
    /// Gauge images. At most one is shown at a time: fuel[fuel_index].
    /// </summary>
    public GameObject[] fuel;
    public GameObject alert_fuel, fuel_Counter_bg, fuel_end_text;
    /// <summary>
    /// Each tick lowers the index before it is used, so the first tick shows fuel[10]. The array
    /// therefore needs at least 11 entries.
    /// </summary>
    int fuel_index = 11;
    /// <summary>
    /// isConsumeFuel turns on at the first tick where the throttle is above 0 and never turns off.
    /// alert_fuel_once allows a single low-fuel alert per load.
    /// </summary>
    bool isConsumeFuel, alert_fuel_once = true;
    /// <summary>
    /// While true, the low-fuel alert cannot open. active_gameplay and bonus_fuel_granted clear it.
    /// </summary>
    public static bool end_fuel_once;
    public bool isPlaying;
    /// <summary>
    /// Seconds between fuel ticks. It is read only when Start schedules the ticks, so later changes
    /// have no effect.
    /// </summary>
    public float fuel_decrease_rate = 5f;
    /// <summary>
    /// Saved cash plus the completion bonus. It is written back to "health_Index" when the level is
    /// completed.
    /// </summary>
    int add_health_val;
    public AudioSource fuel_audio;
    public GameObject Wrong_Landing;
    /// <summary>
    /// Number of levels already paid for, loaded from "level_played". show_health compares it to
    /// the level to decide whether a fee is due.
    /// </summary>
    int level_played = 0;
    /// <summary>
    /// Keeps the failure ads to one request per load.
    /// </summary>
    bool onFailedCallOnce = true;
    /// <summary>
    /// islevel2 switches arrow1 and arrow2 on in every Update; when it is false they are switched
    /// off.
    /// </summary>
    public bool islevel1, islevel2, islevel3;
    public GameObject arrow1, arrow2;

    void Awake()
    {
        // Each Awake overwrites the static reference, so the most recently woken manager is the
        // one that instance points to.
        instance = this;
        // Read in Awake so that Start's switch sees the aircraft chosen in the store.
        player_number = Store_Manager.plane_number;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A fresh save gets the key with the value 0, so the GetInt below always reads a stored
        // value.
        if (!PlayerPrefs.HasKey("level_played")) {
            PlayerPrefs.SetInt("level_played", level_played);
        }
        level_played = PlayerPrefs.GetInt("level_played");

    }
    void Start()
    {

        // A plane_number outside 0 to 6 matches no case, and player keeps whatever was assigned in
        // the inspector.
        switch (player_number)
        {
            case 0:
                player = Player_Collection[0];
				hel = player.GetComponent<HeliController>();
				hel.enabled = true;

                break;
            case 1:
                player = Player_Collection[1];
				hel = player.GetComponent<HeliController>();
				hel.enabled = true;
                break;
            case 2:
                player = Player_Collection[2];
				hel = player.GetComponent<HeliController>();
				hel.enabled = true;
                break;
            case 3:
                player = Player_Collection[3];
				hel = player.GetComponent<HeliController>();
				hel.enabled = true;
                break;
            case 4:
                player = Player_Collection[4];
				hel = player.GetComponent<HeliController>();
				hel.enabled = true;
                break;
            // No HeliController is enabled for this choice, so hel keeps its inspector value.
            case 5:
                player = Player_Collection[5];
                break;
            case 6:
                player = Player_Collection[6];
                break;
        }

        // Time.timeScale persists across scene loads, and stop_time and time_scale in this class
        // set it to 0. Without this reset the new scene would start frozen.
        Time.timeScale = 1.0f;

        // Static fields outlive the scene, so every run clears the previous run's pause, result
        // and fuel state.
        isPause = isLevelShow = isFailed = isComplete = isLevel_Continue = isConsumeFuel = end_fuel_once = false;
        isFailedOnce = isCompleteOnce = onFailedCallOnce = alert_fuel_once = ad_bonus_health = true;
        fuel_audio.mute = true;

        pauseDialogue.SetActive(false);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        scoreText = scoreObj.GetComponent<Text>();
        loading.SetActive(false);
        sprite_obj_count = 0;

        current_Level_unlocked = 1;

        // score carries on from the saved total, and completing a level adds to it.
        if (PlayerPrefs.HasKey("p_Cash"))
        {
            score = PlayerPrefs.GetInt("p_Cash");
        }

        // A first run saves the starting 100000. The next check then loads it into cash, so cash
        // always comes from PlayerPrefs.
        if (!PlayerPrefs.HasKey("health_Index"))
        {
            PlayerPrefs.SetInt("health_Index", cash);
        }

        if (PlayerPrefs.HasKey("health_Index"))
        {
            cash = PlayerPrefs.GetInt("health_Index");
        }

        // Must run after cash is loaded, because it charges the fee from cash and saves the
        // result.
        show_health();
        Invoke("disable_start_camera", 3);
        th_Slider = throtle_Slider.GetComponent<Slider>();
        // Checks the checkpoint distance five times a second.
        InvokeRepeating("checkPoint_sound", 0.2f, 0.2f);
        // The first tick comes one full interval after Start. With the default 5 s, it comes at 5
        // s.
        InvokeRepeating("changeFuelImage", fuel_decrease_rate, fuel_decrease_rate);

        current_level_text.text = current_Level + "";
        play_anim = gamePlay.GetComponent<Animation>();

        // The throttle hint repeats every 0.2 s, starting after 1.5 s.
        if (isDemo_level)
        {
            InvokeRepeating("play_throtle_animation", 1.5f, 0.2f);
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Hide_NativelargeandBanner();

    }

    void segull_camera() {
        Invoke ("game_Play_active", 8);
    }

    void time_scale_down() {
        Time.timeScale = 0.5f;
    }

    /// <summary>
    /// Plays the throttle hint while "Demo" is 0 and the game_play clip is not running. Once the
    /// slider passes 0.5, "Demo" is set to 1 and the hint objects are hidden. Later repeats, and
    /// later loads, then change nothing.
    /// </summary>
    void play_throtle_animation() {
        if (PlayerPrefs.GetInt("Demo") == 0 && !play_anim.IsPlaying("game_play"))
        {
            play_anim["throttle_slide"].speed = 1;
            play_anim.Play("throttle_slide");
        }
        if (th_Slider.value > 0.5f && PlayerPrefs.GetInt("Demo") == 0)
        {
            PlayerPrefs.SetInt("Demo", 1);
            handle_anim.GetComponent<Image>().enabled = false;
            handle_anim.SetActive(false);
            hand.SetActive(false);
        }
    }

    void game_Play_Sound() {
        PlaySound.instance.PlayFollowRouteSound();
    }

    /// <summary>
    /// The common entry into active play. It enables the camera, shows the HUD, restarts the
    /// game_play clip, plays the speed sound and shows the joystick.
    /// </summary>
    void game_Play_active() {
        main_Camera.enabled = true;
        gamePlay.SetActive(true);
        play_anim.Play("game_play", PlayMode.StopAll);
        PlaySound.instance.PlayIncreaseSpeedSound();
        joyStick.SetActive(true);
    }

    /// <summary>
    /// The fee for levels 2 to 7 is 100, 100, 200, 3000, 4000 and 5000. It is charged only when
    /// level_played equals current_Level minus 2. For example, on a new save cash is 100000 and
    /// level_played is 0: entering level 2 costs 100, leaving 99900, and level_played becomes 1.
    /// Replaying level 2 then costs nothing, and any level whose count does not match also plays
    /// free. If cash is short, alert_dialogue runs and level_type is never called.
    /// </summary>
    void show_health()
    {
        switch (current_Level)
        {

            case 2:
                if (level_played == 0) {
                    if (cash >= 100)
                    {
                        cash -= 100;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
            case 3:
                if (level_played == 1)
                {
                    if (cash >= 100)
                    {
                        cash -= 100;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
            case 4:
                if (level_played == 2)
                {
                    if (cash >= 200)
                    {
                        cash -= 200;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
            case 5:
                if (level_played == 3)
                {
                    if (cash >= 3000)
                    {
                        cash -= 3000;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
            case 6:
                if (level_played == 4)
                {
                    if (cash >= 4000)
                    {
                        cash -= 4000;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
            case 7:
                if (level_played == 5)
                {
                    if (cash >= 5000)
                    {
                        cash -= 5000;
                        level_played++;
                        PlayerPrefs.SetInt ("level_played", level_played);
                        life_Health.text = "CASH: " + cash;
                        level_type ();
                        isPlaying = true;
                    }
                    else
                    {
                        alert_dialogue();
                    }
                } else {
                    life_Health.text = "CASH: " + cash;
                    level_type ();
                    isPlaying = true;
                }
                break;
        }
        // Saved on every path, including the blocked and replay paths, where cash is unchanged.
        PlayerPrefs.SetInt("health_Index", cash);

    }


    /// <summary>
    /// Stops play when the fee cannot be paid. While Alert is active, the Escape key in Update does
    /// nothing.
    /// </summary>
    void alert_dialogue()
    {
        PlaySound.instance.flySound_Pause();
        isPlaying = false;

        gamePlay.SetActive(false);
        Alert.SetActive(true);
        joyStick.SetActive(false);

    }


    /// <summary>
    /// Delays active play by a further 3.5 s. Emergency-landing levels therefore start after 15.5 s
    /// in total and isLevel4 levels after 8.5 s.
    /// </summary>
    void mianCam() {
        main_Camera.enabled = true;
        Invoke ("game_Play_active", 3.5f);
    }
    /// <summary>
    /// Emergency-landing and level-4 scenes start through mianCam after 12 s and 5 s. Every other
    /// scene starts 0.5 s after show_health. In all three cases the route sound plays after 1 s.
    /// </summary>
    void level_type() {
        if (isEmergencylanding)
        {
            Invoke("mianCam", 12.0f);
            Invoke("game_Play_Sound", 1.0f);
        }
        else if (isLevel4)
        {
            Invoke("mianCam", 5.0f);
            Invoke("game_Play_Sound", 1.0f);
        }
        else
        {
            Invoke("game_Play_active", 0.5f);
            Invoke("game_Play_Sound", 1.0f);
        }

    }

    public void Bonus_health()
    {
        ad_bonus_health = true;
        AdsManager.Instance.showUnityRewarded();
        button_click_sound();
    }

    /// <summary>
    /// Adds 10000, 10000, 20000, 30000, 40000 or 50000 for levels 2 to 7, saves the total and
    /// reloads the current scene. For any other level cash is unchanged, but the scene still
    /// reloads.
    /// </summary>
    public void bonus_health_granted(){

        switch (current_Level)
        {

			case 2:
				cash += 10000;
                break;
			case 3:
				cash += 10000;
                break;
			case 4:
				cash += 20000;
                break;
            case 5:
                cash += 30000;
                break;
            case 6:
                cash += 40000;
                break;
            case 7:
                cash += 50000;
                break;
        }
        PlayerPrefs.SetInt("health_Index", cash);
        // The build index of the running scene. It is stored so this same scene is reloaded.
        currentLevelNumber = Application.loadedLevel;
        StopAllCoroutines();
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);

    }

    void disable_start_camera()
    {
        isCamera = true;
    }

    /// <summary>
    /// Switches the start camera from SmoothLookAt to SmoothFollow and clears isCamera.
    /// </summary>
    void came_on()
    {

        Camera_Start_anim.GetComponent<SmoothLookAt>().enabled = false;
        Camera_Start_anim.GetComponent<SmoothFollow>().enabled = true;
        isCamera = false;
    }





    void popUpAd() {
    }

    void popUpAd_Hide() {
    }

    void small_left_large_right_native_ad(){

    }
    /// <summary>
    /// Yields 20 times with a zero wait, which is about 20 frames. It then shows an interstitial
    /// only if the saved "AdStatus" string is exactly "true".
    /// </summary>
    private IEnumerator showAdmob_int() {
        int i = 0;
        while (i < 20)
        {
            yield return new WaitForSeconds(0.0f);
            i++;
        }
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            AdsManager.Instance.ShowInterstitail();

        }
    }
    void hide_admob_int() {

    }

    /// <summary>
    /// Called through Invoke 0.2 s after pausing, so the scene keeps running for that much game
    /// time after the pause dialog opens.
    /// </summary>
    void time_scale()
    {
        Time.timeScale = 0;
    }

    void time_scale1()
    {
        Time.timeScale = 1;
    }



    /// <summary>
    /// Runs every frame. It sets the arrows, handles the Escape key, and runs the completion and
    /// failure branches, each at most once per load.
    /// </summary>
    void Update()
    {
        if (islevel2)
        {
            arrow1.SetActive(true);
            arrow2.SetActive(true);
        }
        else
        {
            arrow1.SetActive(false);
            arrow2.SetActive(false);
        }
        // Escape is ignored after completion or failure, and while Alert or fuel_Counter_bg is
        // visible.
        if (Input.GetKeyDown(KeyCode.Escape) && !isComplete && !isFailed && !Alert.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
        {
            isPause = !isPause;

            if (isPause)
            {
                // If the low-fuel alert is open, Escape undoes the toggle and dismisses the alert
                // the same way close_fuel_bonus does. It unmutes fuel audio, shows the fuel
                // counter and clears end_fuel_once after 2 s.
                if (alert_fuel.activeInHierarchy)
                {
                    isPause = !isPause;
                    fuel_audio.mute = false;
                    Invoke("active_gameplay", 2.0f);
                    StopAllCoroutines();
                    show_loading__text("");
                    alert_fuel.SetActive(false);
                    fuel_Counter_bg.SetActive(true);
                    return;
                }

                PlaySound.instance.flySound_Pause();
                button_click_sound();
                Invoke("time_scale", 0.2f);
                pauseDialogue.SetActive(true);
                gamePlay.SetActive(false);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                joyStick.SetActive(false);
                showNativelargeandBanner();
                AdsManager.Instance.showUnityHeyzap();
            }
            else
            {
                // Time resumes at once, and time_scale1 sets it to 1 again 0.2 s later.
                Time.timeScale = 1;
                Invoke("time_scale1", 0.2f);
                PlaySound.instance.PlaneSoundCheck();
                PlaySound.instance.flySoundCheck();
                pauseDialogue.SetActive(false);
                joyStick.SetActive(true);
                play_anim.Play("game_play", PlayMode.StopAll);
                gamePlay.SetActive(true);
                completeDialogue.SetActive(false);
                failedDialogue.SetActive(false);
                Hide_NativelargeandBanner();

            }

        }
        // isCompleteOnce makes this a single pass per load. A failure flagged in the same frame
        // takes priority, and so does a pause.
        if (isComplete && !isFailed && !isPause && isCompleteOnce)
        {
            isCompleteOnce = false;
            PlaySound.instance.flySound_Pause();
            PlaySound.instance.PlayCompleteSound();

            // The reward is added to the saved value, not to cash, so this level's displayed
            // cash does not change.
            add_health_val = PlayerPrefs.GetInt("health_Index");

            // Scores by sprite_obj_count: 0 gives 2000 and one star, 1 gives 4000 and one star, 2
            // gives 6000 and two stars, 3 gives 8000, two stars and 10000 cash, and 4 or more
            // gives 10000, three stars and 20000 cash. For example, a count of 3 with 50000 saved
            // gives a score of 8000 and saves 60000.
            switch (sprite_obj_count)
            {
                case 0:
                    current_score += 2000;
                    stars_on_Complete[0].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    lifeCash.text = "0";
                    break;
                case 1:
                    current_score += 4000;
                    stars_on_Complete[0].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    lifeCash.text = "0";
                    break;
                case 2:
                    current_score += 6000;
                    stars_on_Complete[0].SetActive(true);
                    stars_on_Complete[1].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    Invoke("mission_complete_Reward", 0.4f);
                    lifeCash.text = "0";
                    break;
                case 3:
                    current_score += 8000;
                    stars_on_Complete[0].SetActive(true);
                    stars_on_Complete[1].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    Invoke("mission_complete_Reward", 0.4f);
                    add_health_val += 10000;
                    lifeCash.text = "10000";
                    break;
                case 4:
                    current_score += 10000;
                    stars_on_Complete[0].SetActive(true);
                    stars_on_Complete[1].SetActive(true);
                    stars_on_Complete[2].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    Invoke("mission_complete_Reward", 0.5f);
                    Invoke("mission_complete_Reward", 0.7f);

                    lifeCash.text = "20000";
                    add_health_val += 20000;
                    break;
                default:
                    current_score += 10000;
                    stars_on_Complete[0].SetActive(true);
                    stars_on_Complete[1].SetActive(true);
                    stars_on_Complete[2].SetActive(true);
                    Invoke("mission_complete_Reward", 0.1f);
                    Invoke("mission_complete_Reward", 0.5f);
                    Invoke("mission_complete_Reward", 0.7f);

                    lifeCash.text = "20000";
                    add_health_val += 20000;
                    break;
            }

            // The saved unlock level only rises. Replaying an earlier level leaves it unchanged.
            if (PlayerPrefs.GetInt ("level_Unlocked") < current_Level) {
                PlayerPrefs.SetInt ("level_Unlocked", current_Level);
            }

            current_Level_unlocked = current_Level;

            // The running total is saved to "p_Cash", and Start reads it back on the next load.
            score += current_score;
            PlayerPrefs.SetInt("health_Index", add_health_val);
            PlayerPrefs.SetInt("p_Cash", score);
            gamePlay.SetActive(false);
            completeDialogue.SetActive(true);
            joyStick.SetActive(false);
            // Freezes time 2 s after the dialog appears. The star and well-done sounds are
            // scheduled earlier, at 0.1 to 0.96 s.
            Invoke("stop_time", 2);
            Invoke("mission_complete_Welldone", 0.96f);
            cashEarned.text = current_score + "";
            showNativelargeandBanner();
            AdsManager.Instance.showUnityApplovin();
        }



        if (isFailed && !isPause && !isComplete && isFailedOnce)
        {

            isFailedOnce = false;

            // Picks the failure message. A water or environment hit with fuel left shows
            // Wrong_Landing, if it is assigned. Running out of fuel before the mission time is
            // over shows fuel_end_text. In any other case only the failed dialog appears.
            if ((collisionDetect.isWaterDetected && fuel_index >= 0) || (collisionDetect.environment_collision && fuel_index >= 0))
            {
                if (Wrong_Landing)
                {
                    Wrong_Landing.SetActive(true);
                }

            }
            else if ((fuel_index < 0) && !plane_activator.is_missionTimeOver)
            {

                fuel_end_text.SetActive(true);

            }
            PlaySound.instance.flySound_Pause();
            PlaySound.instance.PlayFailedSound();
            gamePlay.SetActive(false);
            joyStick.SetActive(false);
            failedDialogue.SetActive(true);
            Invoke("stop_time", 2);

            if (onFailedCallOnce)
            {
                onFailedCallOnce = false;
                showNativelargeandBanner();
                AdsManager.Instance.showHeyzapUnityApplovin();

            }

        }

    }

    void mission_complete_Welldone()
    {
        PlaySound.instance.PlayWelldoneSound();
    }

    void mission_complete_Reward()
    {
        PlaySound.instance.PlayStarSound();
    }

    /// <summary>
    /// Plays the pass-through sound once, when the aircraft first comes within 70 units of the
    /// checkpoint.
    /// </summary>
    void checkPoint_sound()
    {
        // No sound plays if no checkpoint is assigned.
        if (squareCheckPoint)
        {
            float distance = Vector3.Distance(player.transform.position, squareCheckPoint.transform.position);
            if (distance < 70.0f && isSquare_Sound)
            {
                isSquare_Sound = false;
                PlaySound.instance.PlayPassThroughSound();

            }
        }

    }

    /// <summary>
    /// Only the pausing half does anything. A second click clears isPause but leaves the dialog
    /// open, and onResumeClick is what restores the play UI.
    /// </summary>
    public void onPauseClick()
    {
        isPause = !isPause;

        if (isPause)
        {
            button_click_sound();
            PlaySound.instance.flySound_Pause();
            Invoke("time_scale", 0.2f);
            pauseDialogue.SetActive(true);
            gamePlay.SetActive(false);
            completeDialogue.SetActive(false);
            failedDialogue.SetActive(false);
            joyStick.SetActive(false);
            showNativelargeandBanner();
            AdsManager.Instance.showUnityHeyzap();


        }
    }

    public void onResumeClick()
    {
        Time.timeScale = 1;
        Invoke("time_scale1", 0.2f);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        isPause = false;
        button_click_sound();
        pauseDialogue.SetActive(false);
        play_anim.Play("game_play", PlayMode.StopAll);
        gamePlay.SetActive(true);
        completeDialogue.SetActive(false);
        failedDialogue.SetActive(false);
        joyStick.SetActive(true);
        Hide_NativelargeandBanner();

    }

    /// <summary>
    /// Sets isLevel_Continue before loading the scene at menuLevelNumber.
    /// </summary>
    public void Continue()
    {
        Time.timeScale = 1;
        isPause = false;
        isLevel_Continue = true;
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        Hide_NativelargeandBanner();
        button_click_sound();
    }

    /// <summary>
    /// Disables flight and shark movement before leaving. The player must carry a HeliController
    /// and shark a sharkMovement, or the enabled access throws.
    /// </summary>
    public void onMenuClick()
    {
        Time.timeScale = 1;
        hel = player.GetComponent<HeliController> ();
		hel.enabled = false;
		shark1 = shark.GetComponent<sharkMovement>();
		shark1.enabled = false;
        Alert.SetActive(false);
        isLevelShow = true;
        loading.SetActive(true);
        StopAllCoroutines();
        show_loading__text("");
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        Hide_NativelargeandBanner();
        button_click_sound();

    }

    public void onNextClick()
    {
        Time.timeScale = 1;
        isLevelShow = true;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
        Hide_NativelargeandBanner();
        button_click_sound();

    }

    /// <summary>
    /// Reloads this same scene, using its build index.
    /// </summary>
    public void onRestartClick()
    {
        Time.timeScale = 1;
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
        Hide_NativelargeandBanner();
        button_click_sound();

    }

    public void fbShare()
    {
    }

    void button_click_sound() {
        PlaySound.instance.PlayButtonSound();
    }
    /////change slider images/////
    void changeFuelImage()
    {
        if (throtle_Slider.GetComponent<Slider>().value > 0 && !isConsumeFuel)
            isConsumeFuel = true;
        if (isConsumeFuel && !isPause && !isFailed && !isComplete && HeliController.islanded_Success && !alert_fuel.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
        {
            fuel_index--;
            foreach (GameObject _fuel in fuel)
            {
                if (fuel_index >= 0)
                {
                    // alert_fuel_once is reset only in Start, so this alert appears at most once
                    // per load.
                    if (fuel_index == 1 && alert_fuel_once && !end_fuel_once)
                    {
                        fuel_audio.mute = false;
                        fuel_index++;
                        end_fuel_once = true;
                        alert_fuel_once = false;
                        alert_fuel.SetActive(true);
                    }
                    if (!alert_fuel.activeInHierarchy)
                    {
                        if (_fuel == fuel[fuel_index])
                        {
                            _fuel.SetActive(true);
                        }
                        else
                        {
                            _fuel.SetActive(false);
                        }
                    }

                }
                else
                {
                    fuel_audio.mute = true;
                    // DontRequireReceiver stops the broadcast from raising an error when nothing
                    // under the player handles the message.
                    player.transform.BroadcastMessage("fuel_end_force", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    //////IAP Purchase//////

    public void Buy_player_Health()
    {
    }

    public void Buy_player_Health2()
    {
    }

    /// <summary>
    /// Replaces the saved cash with the bundle amount instead of adding to it, then reloads this
    /// scene so show_health runs again.
    /// </summary>
    public void inap_player_Health_granted()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle1_amount);
        cash = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber =Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);

    }

    /// <summary>
    /// Works the same way, using the second bundle amount.
    /// </summary>
    public void inap_player_Health_granted2()
    {
        PlayerPrefs.SetInt("health_Index", Store_Manager.healthBundle2_amount);
        cash = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        Alert.SetActive(false);
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);

    }

    public void inapp_fuel()
    {
        button_click_sound();
    }

    /// <summary>
    /// Stops any earlier coroutine so two loading animations never overlap, starts the waiting
    /// text, then asks for the rewarded ad.
    /// </summary>
    public void Bonus_fuel()
    {
       isreward = true;
        button_click_sound();
        ad_bonus_health = false;
        fuel_audio.mute = true;
        StopAllCoroutines();
        StartCoroutine(loading_video());
        AdsManager.Instance.showUnityRewarded();
        button_click_sound();
    }

    /// <summary>
    /// fuel_val becomes the new gauge index. The next counted tick shows fuel[fuel_val - 1], so
    /// values above fuel.Length make that lookup throw. Each changeFuelImage call below runs a full
    /// tick under its usual guards. If alert_fuel is already hidden, the index drops by up to 2;
    /// while the alert is still shown, the calls leave the gauge alone.
    /// </summary>
    public void bonus_fuel_granted(int fuel_val)
    {
        isreward = false;
        Debug.Log("bonus_fuel_granted" + fuel_val);
        fuel_index = fuel_val;
        end_fuel_once = false;
        changeFuelImage();
        changeFuelImage();
        StopAllCoroutines();
        show_loading_text("");
        alert_fuel.SetActive(false);
        fuel_audio.mute = true;



    }

    /// <summary>
    /// The fuel counter shown here blocks fuel ticks and the Escape key while it is active.
    /// end_fuel_once is cleared after 2 s.
    /// </summary>
    public void close_fuel_bonus()
    {
        fuel_audio.mute = false;
        Invoke("active_gameplay", 2.0f);
        StopAllCoroutines();
        show_loading_text("");
        alert_fuel.SetActive(false);
        fuel_Counter_bg.SetActive(true);

    }

    void active_gameplay()
    {
        end_fuel_once = false;
    }

    /// <summary>
    /// delta grows by 0.05 per frame-length yield. The dots therefore cycle for about 142 frames,
    /// not 7.1 seconds, before "Video Not found!" appears for 1 s. StopAllCoroutines in the fuel
    /// handlers ends it early.
    /// </summary>
    IEnumerator loading_video()
    {
        float delta = 0.0f;
        show_loading_text("Please Wait video Loading");
        while (delta < 7.1f)
        {
            if (delta > 0.1f && delta < 0.5f)
            {
                show_loading_text("Please Wait video Loading.");
            }
            else if (delta > 0.5f && delta < 1.0f)
            {
                show_loading_text("Please Wait video Loading..");
            }
            else if (delta > 1.0f && delta < 1.5f)
            {
                show_loading_text("Please Wait video Loading...");
            }
            else if (delta > 1.5f && delta < 2.0f)
            {
                show_loading_text("Please Wait video Loading.");
            }
            else if (delta > 2f && delta < 2.5f)
            {
                show_loading_text("Please Wait video Loading..");
            }
            else if (delta > 2.5f && delta < 3f)
            {
                show_loading_text("Please Wait video Loading...");
            }
            else if (delta > 3f && delta < 3.5f)
            {
                show_loading_text("Please Wait video Loading.");
            }
            else if (delta > 3.5f && delta < 4f)
            {
                show_loading_text("Please Wait video Loading..");
            }
            else if (delta > 4.5f && delta < 5f)
            {
                show_loading_text("Please Wait video Loading...");
            }
            else if (delta > 5f && delta < 5.5f)
            {
                show_loading_text("Please Wait video Loading.");
            }
            else if (delta > 5.5f && delta < 6f)
            {
                show_loading_text("Please Wait video Loading..");
            }
            else if (delta > 6.5f && delta < 7.0f)
            {
                show_loading_text("Please Wait video Loading...");
            }
            delta += 0.05f;
            yield return new WaitForSeconds(0.0f);
        }
        show_loading_text("Video Not found!");
        yield return new WaitForSeconds(1);
        show_loading_text("");
    }

    /// <summary>
    /// Skips the write when the label is unassigned.
    /// </summary>
    void show_loading_text(string text)
    {
        print("text");
        if (loading_video_text)
        {
            loading_video_text.text = text;
        }
    }
    /// <summary>
    /// The same dot cycle as loading_video, except that its first message goes to show_loading_text
    /// and the rest go to the second label.
    /// </summary>
    IEnumerator loading__video()
    {
        float delta = 0.0f;
        show_loading_text("Please Wait Video Loading");
        while (delta < 7.1f)
        {
            if (delta > 0.1f && delta < 0.5f)
            {
                show_loading__text("Please Wait Video Loading.");
            }
            else if (delta > 0.5f && delta < 1.0f)
            {
                show_loading__text("Please Wait Video Loading..");
            }
            else if (delta > 1.0f && delta < 1.5f)
            {
                show_loading__text("Please Wait Video Loading...");
            }
            else if (delta > 1.5f && delta < 2.0f)
            {
                show_loading__text("Please Wait Video Loading.");
            }
            else if (delta > 2f && delta < 2.5f)
            {
                show_loading__text("Please Wait Video Loading..");
            }
            else if (delta > 2.5f && delta < 3f)
            {
                show_loading__text("Please Wait Video Loading...");
            }
            else if (delta > 3f && delta < 3.5f)
            {
                show_loading__text("Please Wait Video Loading.");
            }
            else if (delta > 3.5f && delta < 4f)
            {
                show_loading__text("Please Wait Video Loading..");
            }
            else if (delta > 4.5f && delta < 5f)
            {
                show_loading__text("Please Wait Video Loading...");
            }
            else if (delta > 5f && delta < 5.5f)
            {
                show_loading__text("Please Wait Video Loading.");
            }
            else if (delta > 5.5f && delta < 6f)
            {
                show_loading__text("Please Wait Video Loading..");
            }
            else if (delta > 6.5f && delta < 7.0f)
            {
                show_loading__text("Please Wait Video Loading...");
            }
            delta += 0.05f;
            yield return new WaitForSeconds(0.0f);
        }
        show_loading__text("  Video Not found!");
        yield return new WaitForSeconds(1);
        show_loading__text("");
    }

    void show_loading__text(string text)
    {
        if (loading_video__text)
        {
            loading_video__text.text = text;
        }
    }

    /// <summary>
    /// Invoked 2 s after the complete or failed dialog opens. Leaving the scene goes through
    /// handlers that set the time scale back to 1.
    /// </summary>
    void stop_time()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Called when the pause, complete or failed screens open. Hide_NativelargeandBanner is called
    /// on Start, on resume and before scene changes.
    /// </summary>
    public  void showNativelargeandBanner()
    {
        AdsManager.Instance.showNativeAds("large");
        AdsManager.Instance.showBanner();

    }

    public void Hide_NativelargeandBanner()
    {
        AdsManager.Instance.hideLargeNativeAd();
        AdsManager.Instance.hideBanner();
    }
}
