/*
 * Stand-in for LlamaLibrary's shared translator: a table of texts by key and language, read in the
 * current language. CurrentLanguage stands for the language the bot host reports (Eng until set).
 * The flag of RegisterText is overwrite: true replaces an earlier registration of the key, false
 * keeps it. The flag of GetText is English fallback: true gives the English text where the current
 * language has none. A key that is not registered, or has no text to give, comes back unchanged.
 */
using ff14bot.Enums;

namespace LlamaLibrary.Helpers;

public static class Translator
{
    private static readonly Dictionary<string, Dictionary<Language, string>> Texts = [];

    public static Language CurrentLanguage { get; set; } = Language.Eng;

    public static void RegisterText(string key, Dictionary<Language, string> texts, bool overwrite)
    {
        if (overwrite || !Texts.ContainsKey(key))
        {
            Texts[key] = new Dictionary<Language, string>(texts);
        }
    }

    public static string GetText(string key, bool fallbackToEnglish)
    {
        if (Texts.TryGetValue(key, out var texts) &&
            (texts.TryGetValue(CurrentLanguage, out var text) || (fallbackToEnglish && texts.TryGetValue(Language.Eng, out text))))
        {
            return text;
        }

        return key;
    }
}
