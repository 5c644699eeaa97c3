using System.Collections.Generic;
using System.Globalization;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void EachLanguageHasItsOwnTextsAndLeavesNoKeyUnset()
    {
        var texts = new Dictionary<string, string[]>();
        foreach (var (culture, loading) in new[] { ("en-US", "Loading ..."), ("pl-PL", "Ładowanie..."), ("de-DE", "Ladevorgang..."),
            ("fr-FR", "Chargement..."), ("es-ES", "Cargando...") })
        {
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Localization.mText = null;
            Assert.Equal(loading, Localization.Get(TranslateState.Loading));
            Assert.Equal(string.Empty, Localization.Get(TranslateState.None));
            var all = new string[(int)TranslateState.Count];
            for (var key = TranslateState.ShortInfo; key < TranslateState.Count; key++)
            {
                all[(int)key] = Localization.Get(key);
                Assert.True(all[(int)key] != "???" && all[(int)key].Length > 0, culture + " leaves " + key + " unset");
            }
            texts[culture] = all;
        }
        Assert.Equal("Tap anywhere to turn", texts["en-US"][(int)TranslateState.TutorialTapTurn]);
        Assert.Equal("Tapnij gdziekolwiek, aby skręcić.", texts["pl-PL"][(int)TranslateState.TutorialTapTurn]);
        Assert.Equal("Punkty", texts["pl-PL"][(int)TranslateState.StatisticsScore]);
        Assert.Equal("Score", texts["en-US"][(int)TranslateState.StatisticsScore]);
        CultureInfo.CurrentUICulture = new CultureInfo("it-IT");
        Localization.mText = null;
        Assert.Equal("Loading ...", Localization.Get(TranslateState.Loading));
    }
}
