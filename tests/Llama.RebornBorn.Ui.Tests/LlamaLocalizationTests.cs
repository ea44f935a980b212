/*
 * Shared localization as a plugin wires it: registered through the builder, then read back through
 * the Translator in the current language, and GetEng's direct English lookup.
 */
using ff14bot.Enums;
using LlamaLibrary.Helpers;

namespace Llama.RebornBorn.Ui.Tests;

public sealed class LlamaLocalizationTests
{
    [Fact]
    public void SharedTextsReadBackInTheCurrentLanguage()
    {
        new LlamaUiContextBuilder(typeof(LlamaLocalizationTests).Assembly).WithSharedLocalization();
        try
        {
            Translator.CurrentLanguage = Language.Ger;
            Assert.Equal("Wird geladen…", LlamaLocalization.Get("State.Loading"));
            Assert.Equal("Speichern", LlamaLocalization.GetFull("LlamaMagic.Action.Save"));

            Translator.CurrentLanguage = Language.Eng;
            Assert.Equal("Loading…", LlamaLocalization.Get("State.Loading"));
        }
        finally
        {
            Translator.CurrentLanguage = Language.Eng;
        }
    }

    [Fact]
    public void GetEngMatchesUnprefixedKeysIgnoringCaseAndHandsBackMisses()
    {
        Assert.Equal("Loading…", LlamaLocalization.GetEng("state.loading"));
        Assert.Equal("LlamaMagic.State.Loading", LlamaLocalization.GetEng("LlamaMagic.State.Loading"));
        Assert.Equal("Action.Delete", LlamaLocalization.GetEng("Action.Delete"));
        Assert.Throws<ArgumentNullException>(() => LlamaLocalization.GetEng(null!));
    }
}
