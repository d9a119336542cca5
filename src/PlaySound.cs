using UnityEngine;

/// <summary>
/// One AudioSource for each of the game's sounds. Effects play only while
/// MyAudioSettings.soundEffects is 1, and the music is muted while MyAudioSettings.background is 0.
/// </summary>
public class PlaySound : MonoBehaviour {
	public static PlaySound instance;
	public AudioSource buttonSound, bgMusic, planeSound, flySound, followRouteSound, increaseSpeedSound,
	completeSound, failedSound, welldoneSound, starSound, passThroughSound;

	void Awake () {
		instance = this;
	}

	void play_effect(AudioSource sound){
		if (MyAudioSettings.soundEffects == 1) {
			sound.Play ();
		}
	}

	public void PlayButtonSound(){
		play_effect (buttonSound);
	}

	public void PlayFollowRouteSound(){
		play_effect (followRouteSound);
	}

	public void PlayIncreaseSpeedSound(){
		play_effect (increaseSpeedSound);
	}

	public void PlayCompleteSound(){
		play_effect (completeSound);
	}

	public void PlayFailedSound(){
		play_effect (failedSound);
	}

	public void PlayWelldoneSound(){
		play_effect (welldoneSound);
	}

	public void PlayStarSound(){
		play_effect (starSound);
	}

	public void PlayPassThroughSound(){
		play_effect (passThroughSound);
	}

	public void BgMusicCheck(){
		bgMusic.mute = MyAudioSettings.background == 0;
	}

	public void PlaneSoundCheck(){
		planeSound.mute = MyAudioSettings.soundEffects == 0;
	}

	public void flySoundCheck(){
		play_effect (flySound);
	}

	public void flySound_Pause(){
		flySound.Pause ();
	}
}
