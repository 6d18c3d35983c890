/*
 * Options panel that mirrors the music, sound and vibration settings into toggles and cycles the
 * interface language. Music and sound read and write AudioManager volumes, while vibration and
 * language persist through PlayerPrefsExtended with defaults of true and "en". On Start the saved
 * language is matched to an index in the supported list, applied, and its flag sprite shown.
 * CambiarIdioma steps to the next index, wrapping to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using System.Collections.Generic;

public class OptionsMenu : MonoBehaviour {

	private const string DEFAULT_LANG = "en";

	public Toggle ToggleMusic;
	public Toggle ToggleSound;
	public Toggle ToggleVibration;

	public Sprite[] flags;
	public Image currentFlag;

	private List<SmartCultureInfo> supportedLanguages; 
	private int currentLanguage;

	[SerializeField()] 
	public bool music {
		get { return AudioManager.instance.GetVolume(AudioManager.AudioChannel.MUSIC); }
		set { AudioManager.instance.SetVolume(value, AudioManager.AudioChannel.MUSIC); }
	}
	public bool sound {
		get { return AudioManager.instance.GetVolume(AudioManager.AudioChannel.SFX); }
		set { AudioManager.instance.SetVolume(value, AudioManager.AudioChannel.SFX); }
	}
	public bool vibration {
		get { return PlayerPrefsExtended.GetBool(ConstantsManager.PROPERTIES.OPTIONS_VIBRATION.ToString(), true); }
		set { PlayerPrefsExtended.SetBool(ConstantsManager.PROPERTIES.OPTIONS_VIBRATION.ToString(), value); }
	}
	private string language {
		get { return PlayerPrefsExtended.GetString(ConstantsManager.PROPERTIES.OPTIONS_LANGUAGE.ToString(), DEFAULT_LANG); }
		set { PlayerPrefsExtended.SetString(ConstantsManager.PROPERTIES.OPTIONS_LANGUAGE.ToString() ,value);}
	}

	private void Start () {
		iniciarToggles ();
		iniciarIdioma ();
	}
	
	private void iniciarToggles(){
		ToggleMusic.isOn = music;
		ToggleSound.isOn = sound;
		ToggleVibration.isOn = vibration;
	}

	private void iniciarIdioma(){
		// Relies on Translator.Start having already set its static manager.
		supportedLanguages = Translator.getLanguageManager().GetSupportedLanguages ();

		string currentValue = PlayerPrefsExtended.GetString(ConstantsManager.PROPERTIES.OPTIONS_LANGUAGE.ToString());
		currentLanguage = GetLanguage (currentValue);

		SetLanguage (currentLanguage);

		checkLanguageImage ();
	}


	public void CambiarIdioma(){
	    // With 3 languages, index 2 wraps to 0 and index 0 moves to 1; from -1 the first call
	    // selects 0.
	    currentLanguage = (currentLanguage+1 < supportedLanguages.Count) ? currentLanguage+1 : 0;
		SetLanguage (currentLanguage);
	}


	private int GetLanguage(string langCode){
		if (langCode != null && !langCode.Equals (string.Empty) && supportedLanguages != null) {
			for (int i = 0; i < supportedLanguages.Count; i++) {
				SmartCultureInfo lang = supportedLanguages [i];
				// The match compares against the saved language property rather than langCode;
				// langCode only decides whether the search runs, and no match returns -1.
				if (lang.languageCode.Equals (language)) {
					return i;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// An index of -1 leaves the current culture unchanged.
	/// </summary>
	private void SetLanguage(int index){
		if (index >= 0) {
			SetLanguage (supportedLanguages [index]);
		}
	}

	private void SetLanguage(SmartCultureInfo culture){

		Translator.getLanguageManager().ChangeLanguage(culture);
		// Saving the code keeps the choice for the next launch.
		language = culture.languageCode;

		checkLanguageImage();
	}

	private void checkLanguageImage(){

		// When no index matched, the flag follows the culture the manager has already loaded.
		string language = ((currentLanguage != -1))?(supportedLanguages [currentLanguage].languageCode): 
						(Translator.getLanguageManager().CurrentlyLoadedCulture.languageCode);

		foreach (Sprite flag in this.flags) {
			// Sprites are matched by name, so the code "es" picks a sprite named flags_es; with no
			// match the current sprite stays.
			if (flag.name.Equals ("flags_" + language)) {
				currentFlag.sprite = flag;
				break;
			}
		}
	}

	public void CerrarPanel(){
		gameObject.SetActive (false);
	}
}
