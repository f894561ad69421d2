// Small working replacement of the UI utility's locale helper: the host's language names as the web pages' locales.
using System.Collections.Generic;

namespace UserInterfaceUtility.Framework.Locale
{
    public static class LocaleHelper
    {
        private static readonly Dictionary<string, string> s_locales = new Dictionary<string, string>
        {
            ["English_USA"] = "en-US", ["English_GB"] = "en-GB", ["German"] = "de-DE", ["Spanish"] = "es-ES",
            ["French"] = "fr-FR", ["Italian"] = "it-IT", ["Dutch"] = "nl-NL", ["Chinese_Simplified"] = "zh-CN",
            ["Chinese_Traditional"] = "zh-TW", ["Japanese"] = "ja-JP", ["Korean"] = "ko-KR", ["Russian"] = "ru-RU",
            ["Czech"] = "cs-CZ", ["Polish"] = "pl-PL", ["Hungarian"] = "hu-HU", ["Brazilian_Portuguese"] = "pt-BR",
        };

        /// <param name="language">The name of one of the host's languages (LanguageType).</param>
        /// <returns>Its locale, such as "de-DE"; "en-US" for a language with none.</returns>
        public static string convertLanguage(string language)
        {
            return language != null && s_locales.TryGetValue(language, out string locale) ? locale : "en-US";
        }
    }
}
