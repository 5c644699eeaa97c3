/*
 * Switches CurrentUICulture through five languages and clears the cached Localization.mText each
 * time, so that Get loads the texts for that culture. It checks known strings, an empty text for
 * None, the spacing in Info, and that Polish letters appear only in Polish. An unsupported culture
 * (it-IT) falls back to English.
 */
using System.Globalization;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void EachLanguageHasItsOwnTexts()
    {
        foreach (var (culture, loading) in new[] { ("en-US", "Loading ..."), ("pl-PL", "Ładowanie..."), ("de-DE", "Ladevorgang..."),
            ("fr-FR", "Chargement..."), ("es-ES", "Cargando...") })
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            // Without this reset, Get would keep returning the texts cached for the previous
            // culture.
            Localization.mText = null;
            Assert.Equal(loading, Localization.Get(TranslateState.Loading));
            Assert.Equal(string.Empty, Localization.Get(TranslateState.None));
            // Fails on punctuation followed by a non-space, as in "end.Next", or on a lowercase
            // letter followed by a digit or a capital, as in "levelThree".
            Assert.DoesNotMatch(@"[.!?:]\S|\p{Ll}[\dA-Z]", Localization.Get(TranslateState.Info));
            // Null entries pass: t?.IndexOfAny gives null, and null >= 0 is false.
            if (culture != "pl-PL") Assert.DoesNotContain(Localization.mText, t => t?.IndexOfAny("ąęłśżźćń".ToCharArray()) >= 0);
            if (culture == "en-US")
            {
                Assert.Equal("Tap anywhere to turn", Localization.Get(TranslateState.TutorialTapTurn));
                Assert.Equal("Score", Localization.Get(TranslateState.StatisticsScore));
            }
            if (culture == "pl-PL")
            {
                Assert.Equal("Tapnij gdziekolwiek, aby skręcić.", Localization.Get(TranslateState.TutorialTapTurn));
                Assert.Equal("Punkty", Localization.Get(TranslateState.StatisticsScore));
            }
        }
        CultureInfo.CurrentUICulture = new CultureInfo("it-IT");
        Localization.mText = null;
        Assert.Equal("Loading ...", Localization.Get(TranslateState.Loading));
    }
}
