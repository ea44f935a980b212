/*
 * Holds a static table of interface texts keyed by short names such as State.Loading, each mapping
 * a game language to its text, and exposes it in three ways. RegisterShared hands every entry to
 * the Translator under the LlamaMagic. prefix. Get and GetFull then read back through the
 * Translator, so they rely on registration having run first. GetEng skips the Translator and reads
 * the table directly, so it works before or without registration but only ever yields English. The
 * table is the only state: it is private, built once when the type initializes, and the code here
 * only reads it after that.
 */
using System;
using System.Collections.Generic;
using ff14bot.Enums;
using LlamaLibrary.Helpers;

namespace Llama.RebornBorn.Ui;

/// <summary>
/// Shared localization entries pushed into the central <see cref="LlamaLibrary.Helpers.Translator"/> at
/// startup. Every key is namespaced under the <c>LlamaMagic.</c> prefix.
///
/// Keys are compared with StringComparer.OrdinalIgnoreCase.
/// </summary>
public static class LlamaLocalization
{
    /// <summary>
    /// Joined in front of every table key, so State.Loading is registered and looked up as
    /// LlamaMagic.State.Loading. Get applies it for the caller, while GetFull expects a key that
    /// already carries it.
    /// </summary>
    internal const string Prefix = "LlamaMagic.";

    // ---- Shared strings ----
    // Keys are stored without the prefix; the prefix is applied when they are registered with or looked up
    // through the Translator.
    private static readonly Dictionary<string, Dictionary<Language, string>> SharedText = new(StringComparer.OrdinalIgnoreCase)
    {
        // Common states
        ["State.Loading"] = new() { [Language.Eng] = "Loading…",       [Language.Jap] = "読み込み中…",        [Language.Fre] = "Chargement…",      [Language.Ger] = "Wird geladen…",   [Language.Chs] = "加载中…",      [Language.Cht] = "載入中…"     },
        ["State.Empty"]   = new() { [Language.Eng] = "Nothing here yet.", [Language.Jap] = "まだ何もありません。",  [Language.Fre] = "Rien ici pour l'instant.", [Language.Ger] = "Noch nichts hier.",  [Language.Chs] = "暂无内容。",    [Language.Cht] = "暫無內容。"  },
        ["State.Error"]   = new() { [Language.Eng] = "An error occurred.", [Language.Jap] = "エラーが発生しました。", [Language.Fre] = "Une erreur est survenue.", [Language.Ger] = "Ein Fehler ist aufgetreten.", [Language.Chs] = "发生错误。",      [Language.Cht] = "發生錯誤。"   },

        // Common actions
        ["Action.Retry"]  = new() { [Language.Eng] = "Retry",   [Language.Jap] = "再試行", [Language.Fre] = "Réessayer",      [Language.Ger] = "Erneut versuchen",  [Language.Chs] = "重试", [Language.Cht] = "重試" },
        ["Action.Save"]   = new() { [Language.Eng] = "Save",    [Language.Jap] = "保存",   [Language.Fre] = "Enregistrer",    [Language.Ger] = "Speichern",       [Language.Chs] = "保存", [Language.Cht] = "儲存" },
        ["Action.Cancel"] = new() { [Language.Eng] = "Cancel",  [Language.Jap] = "キャンセル", [Language.Fre] = "Annuler",        [Language.Ger] = "Abbrechen",       [Language.Chs] = "取消", [Language.Cht] = "取消" },
        ["Action.Close"]  = new() { [Language.Eng] = "Close",   [Language.Jap] = "閉じる",  [Language.Fre] = "Fermer",         [Language.Ger] = "Schließen",       [Language.Chs] = "关闭", [Language.Cht] = "關閉" },
        ["Action.Apply"]  = new() { [Language.Eng] = "Apply",   [Language.Jap] = "適用",   [Language.Fre] = "Appliquer",      [Language.Ger] = "Übernehmen",      [Language.Chs] = "应用", [Language.Cht] = "套用" },
        ["Action.Reset"]  = new() { [Language.Eng] = "Reset",   [Language.Jap] = "リセット", [Language.Fre] = "Réinitialiser",  [Language.Ger] = "Zurücksetzen",    [Language.Chs] = "重置", [Language.Cht] = "重設" },

        // Product key panel
        ["Auth.ProductKeyLabel"]  = new() { [Language.Eng] = "Product Key",         [Language.Jap] = "プロダクトキー",        [Language.Fre] = "Clé de produit",        [Language.Ger] = "Produktschlüssel",       [Language.Chs] = "产品密钥",     [Language.Cht] = "產品金鑰" },
        ["Auth.PlaceholderHint"]  = new() { [Language.Eng] = "Enter your product key…", [Language.Jap] = "プロダクトキーを入力…", [Language.Fre] = "Entrez votre clé de produit…", [Language.Ger] = "Produktschlüssel eingeben…", [Language.Chs] = "输入产品密钥…", [Language.Cht] = "輸入產品金鑰…" },
        ["Auth.ButtonSave"]       = new() { [Language.Eng] = "Save Key",            [Language.Jap] = "キーを保存",            [Language.Fre] = "Enregistrer la clé",    [Language.Ger] = "Schlüssel speichern",    [Language.Chs] = "保存密钥",     [Language.Cht] = "儲存金鑰" },
        ["Auth.ButtonBuy"]        = new() { [Language.Eng] = "Buy License",        [Language.Jap] = "ライセンスを購入",        [Language.Fre] = "Acheter une licence",   [Language.Ger] = "Lizenz kaufen",          [Language.Chs] = "购买许可证",    [Language.Cht] = "購買授權" },
        ["Auth.ButtonManage"]     = new() { [Language.Eng] = "Manage",              [Language.Jap] = "管理",                 [Language.Fre] = "Gérer",                 [Language.Ger] = "Verwalten",              [Language.Chs] = "管理",        [Language.Cht] = "管理" },
        ["Auth.StatusActive"]     = new() { [Language.Eng] = "License active",      [Language.Jap] = "ライセンス有効",        [Language.Fre] = "Licence active",        [Language.Ger] = "Lizenz aktiv",            [Language.Chs] = "许可证有效",    [Language.Cht] = "授權有效" },
        ["Auth.StatusExpired"]    = new() { [Language.Eng] = "License expired",     [Language.Jap] = "ライセンス期限切れ",     [Language.Fre] = "Licence expirée",       [Language.Ger] = "Lizenz abgelaufen",       [Language.Chs] = "许可证已过期",   [Language.Cht] = "授權已過期" },
        ["Auth.StatusTrial"]      = new() { [Language.Eng] = "Trial active",        [Language.Jap] = "トライアル有効",        [Language.Fre] = "Essai actif",           [Language.Ger] = "Testversion aktiv",      [Language.Chs] = "试用中",       [Language.Cht] = "試用中" },
        ["Auth.StatusNoKey"]      = new() { [Language.Eng] = "No license key entered", [Language.Jap] = "ライセンスキーが未入力です", [Language.Fre] = "Aucune clé de licence saisie", [Language.Ger] = "Kein Lizenzschlüssel eingegeben", [Language.Chs] = "未输入许可证密钥", [Language.Cht] = "尚未輸入授權金鑰" },
    };

    // ---- Public API ----

    /// <summary>
    /// Pushes every <c>LlamaMagic.*</c> entry above into the Translator.
    /// Call this once, early in the plugin's startup.
    /// </summary>
    public static void RegisterShared()
    {
        // Each KeyValuePair is deconstructed into its unprefixed key and its map of per-language
        // texts, so every language of an entry goes over in a single registration call.
        foreach (var (key, perLang) in SharedText)
        {
            // The prefix is added only here, which keeps the table keys short while the Translator
            // sees the full LlamaMagic. form that Get builds in the same way.
            Translator.RegisterText(Prefix + key, perLang, false);
        }
    }

    /// <summary>
    /// Looks up a shared string by unprefixed key through the Translator, with the <c>LlamaMagic.</c> prefix applied.
    /// </summary>
    public static string Get(string key) => Translator.GetText(Prefix + key, true);

    /// <summary>
    /// Looks up an already-prefixed key through the Translator.
    /// </summary>
    public static string GetFull(string fullKey) => Translator.GetText(fullKey, true);

    /// <summary>
    /// English dictionary lookup by unprefixed key — returns the English string, or the key itself if unregistered.
    /// </summary>
    public static string GetEng(string key)
    {
        // Both lookups must hit. The outer one ignores case, so state.loading finds State.Loading.
        // A prefixed key such as LlamaMagic.State.Loading misses, because the table stores keys
        // without the prefix. A null key makes TryGetValue throw ArgumentNullException instead of
        // falling through to the key fallback.
        if (SharedText.TryGetValue(key, out var perLang) &&
            perLang.TryGetValue(Language.Eng, out var eng))
        {
            // GetEng("Action.Save") returns Save whatever language the Translator is set to, since
            // this path never consults it.
            return eng;
        }

        // GetEng("Action.Delete") therefore returns Action.Delete unchanged. The same would happen
        // for an entry that lacked an English text, though every entry in the table has one.
        return key; // unregistered — hand the key itself back so a missed translation shows something recognizable
    }
}
