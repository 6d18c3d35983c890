// Replacement for the SmartLocalization plug-in: reads the language files that the game ships,
// Resources/Localization/<code>.txt beside the program (one KEY=text a line), and starts in English.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
        public string englishName;
    }

    public class LanguageManager : MonoBehaviour
    {
        static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization");
        // The language files that ship with the game, read once.
        static readonly List<SmartCultureInfo> supported = Directory.GetFiles(folder, "*.txt").Select(Path.GetFileNameWithoutExtension).OrderBy(code => code)
            .Select(code => new SmartCultureInfo { languageCode = code, englishName = CultureInfo.GetCultureInfo(code).EnglishName }).ToList();
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public event Action<LanguageManager> OnChangeLanguage;
        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        /// <summary>Made on first use, kept across scenes.</summary>
        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject keeper = new GameObject("LanguageManager");
                    DontDestroyOnLoad(keeper);
                    instance = keeper.AddComponent<LanguageManager>();
                    instance.ChangeLanguage(instance.GetCultureInfo("en"));
                }
                return instance;
            }
        }

        public static bool HasInstance => instance != null;

        public int NumberOfSupportedLanguages => GetSupportedLanguages().Count;

        public List<SmartCultureInfo> GetSupportedLanguages() => supported.ToList();

        public bool IsCultureSupported(string languageCode) => GetCultureInfo(languageCode) != null;

        public SmartCultureInfo GetCultureInfo(string languageCode) => GetSupportedLanguages().Find(c => c.languageCode == languageCode);

        /// <summary>The system's UI language, or null when the game has no file for it.</summary>
        public SmartCultureInfo GetDeviceCultureIfSupported() => GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        public void ChangeLanguage(SmartCultureInfo culture)
        {
            texts = File.ReadLines(Path.Combine(folder, culture.languageCode + ".txt")).Where(line => line.Contains('='))
                .Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
            CurrentlyLoadedCulture = culture;
            OnChangeLanguage?.Invoke(this);
        }

        public List<string> GetAllKeys() => texts.Keys.ToList();

        public bool HasKey(string key) => texts.ContainsKey(key);

        public string GetTextValue(string key) => texts.TryGetValue(key, out string text) ? text : null;
    }
}
