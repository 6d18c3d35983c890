using UnityEngine;

/// <summary>
/// Keeps the music and sound options; its own AudioSource plays the music.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {

	public enum AudioChannel {
		MUSIC,
		SFX
	}

	public static AudioManager instance;

	void Awake(){
		// As GPGManager: the first instance persists across scenes; later copies destroy themselves.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(this);
			GetComponent<AudioSource>().mute = !GetVolume(AudioChannel.MUSIC);
		} else {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Whether the channel is on; an unsaved option counts as on.
	/// </summary>
	public bool GetVolume(AudioChannel channel){
		return PlayerPrefsExtended.GetBool(getKey(channel), true);
	}

	public void SetVolume(bool on, AudioChannel channel){
		PlayerPrefsExtended.SetBool(getKey(channel), on);
		if (channel == AudioChannel.MUSIC) {
			GetComponent<AudioSource>().mute = !on;
		}
	}

	private string getKey(AudioChannel channel){
		// SFX is the sound option that Logo and GameManager read before playing.
		return (channel == AudioChannel.MUSIC ? ConstantsManager.PROPERTIES.OPTIONS_MUSIC : ConstantsManager.PROPERTIES.OPTIONS_SOUND).ToString();
	}
}
