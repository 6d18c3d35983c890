/*
 * Drives the logo scene: the clip plays once when the sound option allows it, and LoadMainScene
 * goes to the main menu.
 */
using UnityEngine;

[ RequireComponent (typeof(AudioSource))]
public class Logo : MonoBehaviour {
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		if (clip == null) {
			Debug.LogError("El clip no esta cargado. Revise las propiedad \"clip\" en el inspector.");
		}
	}

	public void LoadMainScene(){
		LevelManager.LoadWithoutLogo(LevelManager.SCENES.MAIN_MENU);
	}

	public void SonidoEspadas(){
		// The sound option counts as on when no value has been saved.
		if (PlayerPrefsExtended.GetBool(ConstantsManager.PROPERTIES.OPTIONS_SOUND.ToString(), true)) {
			Debug.Log ("clip_ "+clip);
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
