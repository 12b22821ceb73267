/*
 * Plays background music and short sound effects through one component that other code reaches via
 * the static Instance. Start creates the effects source at runtime, registers the instance and
 * applies the saved sound choice to the music player. Each effect method loads its clip into the
 * single shared effects source and plays it, so a new effect cuts off one still sounding.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource musicPlayer;
	public AudioSource effectPlayer;
	public AudioClip soundClick;
	public AudioClip soundCollsion;
	public AudioClip soundWin;
	public AudioClip soundFailure;
	public AudioClip soundHeartPlay;
	public AudioClip soundHeartEmpty;
	public AudioClip clickBuy;
    public AudioClip soundSuccessful;

	public bool audioEnabled;
	/// <summary>
	/// Assigned only in Start, so Instance returns null until this component's Start has run.
	/// </summary>
	static AudioManager instance;

	//Make AudioManager instance using singleton pattern
	//Then call anywhere with "AudioManager.Instance."
	public static AudioManager Instance
	{
		get { return instance; }
	}

    void Start() {
        // Created here, so any source assigned to effectPlayer in the Inspector is replaced.
        effectPlayer = gameObject.AddComponent<AudioSource>();
        instance = this;
		// Sound starts on for a new player; a choice saved earlier is kept.
		UtilsGame.setSound(PlayerPrefs.GetInt("sound", 1) == 1);
		// Music follows what UtilsGame reports once the saved value has been applied, and
		// audioEnabled records the same outcome.
		if (UtilsGame.isSound()) {
			audioEnabled = true;
			if (musicPlayer) {
				musicPlayer.Play();

			}

		} else {
			audioEnabled = false;
			musicPlayer.Stop();
		}
    }

	void Update() {

       
	}

	public void playMusic() {
		if (musicPlayer != null) {
			musicPlayer.Play ();
		}
	}

	public void stopMusic() {
		if (musicPlayer != null) {
			musicPlayer.Stop ();
		}
	}

    public void SoundClick() {
        // Effects are gated on the component's enabled state, not on audioEnabled, and a clip left
        // unassigned is skipped silently; the other effect methods work the same way.
        if (soundClick != null && this.enabled == true) {
            effectPlayer.clip = soundClick;
            effectPlayer.Play();
        }
	}

	public void SoundBuy() {
		if (clickBuy != null && this.enabled == true) {
			effectPlayer.clip = clickBuy;
			effectPlayer.Play();
		}
	}

    public void SoundWinner(){
        if (soundWin != null && this.enabled == true) {
            effectPlayer.clip = soundWin;
            effectPlayer.Play();
        }
    }

    public void SoundFailure(){
        if (soundFailure != null && this.enabled == true) {
            effectPlayer.clip = soundFailure;
            effectPlayer.Play();
        }
    }

    public void SoundHeartPlay() {
        if (soundHeartPlay != null && this.enabled == true) {
            effectPlayer.clip = soundHeartPlay;
            effectPlayer.Play();
        }
    }

    public void SoundHeartEnemy() {
        if (soundHeartEmpty != null && this.enabled == true) {
            effectPlayer.clip = soundHeartEmpty;
            effectPlayer.Play();
        }
    }
    public void SoundColllision() {
        if (soundCollsion != null && this.enabled == true) {
            effectPlayer.clip = soundCollsion;
            effectPlayer.Play();
        }
    }
    public void SoundSuccessful() {
        if (soundSuccessful != null && this.enabled == true) {
            effectPlayer.clip = soundSuccessful;
            effectPlayer.Play();
        }


    }

}
