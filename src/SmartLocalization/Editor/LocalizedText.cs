/*
 * Keeps one UI Text showing the localized value for localizedKey. Start subscribes to the
 * manager's language-change event and applies the current value at once. OnDestroy unsubscribes
 * only if a manager instance still exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	[RequireComponent (typeof(Text))]
	public class LocalizedText : MonoBehaviour {

		private Text textObject;
		public string localizedKey = "INSERT_KEY_HERE";

		private void Start () {
			textObject = GetComponent<Text>();

			// Listen for language changes and show the current value
			LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage;
			OnChangeLanguage(languageManager);
		}

		private void OnDestroy () {
			if (LanguageManager.HasInstance) {
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}

		private void OnChangeLanguage (LanguageManager languageManager) {
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}
