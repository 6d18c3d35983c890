/*
 * Chooses the active language at startup and rewrites scene texts to match it. Start prefers the
 * saved language code when it is supported, then the device culture, and otherwise keeps the
 * manager's current culture. It then caches keys and languages, subscribes to language changes and
 * replaces text. The static getLanguageManager and getMessage depend on Start having assigned the
 * static field first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SmartLocalization;

public class Translator : MonoBehaviour {

	private List<string> currentLanguageKeys;
	private List<SmartCultureInfo> availableLanguages; 
	/// <summary>
	/// Static so other components can reach it without a reference; it is assigned only in Start.
	/// </summary>
	private static LanguageManager languageManager;
	
	private void Start() 
	{
		languageManager = LanguageManager.Instance;

		string preloadLanguage = PlayerPrefsExtended.GetString (ConstantsManager.PROPERTIES.OPTIONS_LANGUAGE.ToString ());

		Debug.Log ("preloadLanguage: " + preloadLanguage+" / support: "+languageManager.IsCultureSupported(preloadLanguage));

		// Check if there is a preloaded language
		if (preloadLanguage != null && preloadLanguage != string.Empty && languageManager.IsCultureSupported (preloadLanguage)) {
			
			// Change the language to the preloaded one
			languageManager.ChangeLanguage (languageManager.GetCultureInfo (preloadLanguage));

		} else {

		    // Automatically choose the device language if supported
		    SmartCultureInfo systemLanguage = languageManager.GetDeviceCultureIfSupported();
		
		    if(systemLanguage != null)
		    {
				// Change the language to the device culture
				languageManager.ChangeLanguage(systemLanguage);
		    }
		    else
		    {
				// Could not set the device language, fallback to default
				Debug.Log("The device language is not available in the current application. Loading default.");
		    }
		}
			
	    if(languageManager.NumberOfSupportedLanguages > 0)
	    {
			currentLanguageKeys = languageManager.GetAllKeys();
			availableLanguages = languageManager.GetSupportedLanguages();		
	    }
	    else
	    {
			Debug.LogError("No languages are created!, Open the Smart Localization plugin at Window->Smart Localization and create your language!");
	    }

		// The first ChangeLanguage calls run before this subscription, so the explicit replaceText
		// below covers them.
		LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;
		replaceText();
	}

	
	private void OnDestroy() 
	{
	    if(LanguageManager.HasInstance)
	    {
			LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
	    }
	}
	
	private void OnLanguageChanged(LanguageManager languageManager)
	{		
		currentLanguageKeys = languageManager.GetAllKeys();
		replaceText ();
	}


	public static string getMessage(string key){
		return languageManager.GetTextValue (key);
	}

	public static LanguageManager getLanguageManager(){
		return languageManager;
	}

	private void replaceText(){
		// FindObjectsOfType returns only active objects, so Text in inactive panels keeps its old
		// value until a later language change.
		Text[] textObjects = FindObjectsOfType<Text>();

		Debug.Log ("languageManager.CurrentlyLoadedCulture: " + languageManager.CurrentlyLoadedCulture.languageCode+" / "+languageManager.CurrentlyLoadedCulture.englishName);
		Debug.Log ("Texts found: " + textObjects.Length);

		foreach (Text textObj in textObjects)
		{
			// Texts are matched by GameObject name: a Text whose name is a localization key gets
			// that key's value, and all others are left as they are.
			if (languageManager.HasKey(textObj.name))
			{
				textObj.text = languageManager.GetTextValue(textObj.name);
			}
		}
	}

}
