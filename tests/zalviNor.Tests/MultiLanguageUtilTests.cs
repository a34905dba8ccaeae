/*
 * Tests MultiLanguageUtil against a language file with two sections. It checks lookups with a
 * separate default and with a default after "|", fallback to the default text or to the id itself,
 * the selected language's id and the list of languages in file order.
 */
using System.IO;
using System.Linq;
using Xunit;
using zalviNor.Utilities;

public class MultiLanguageUtilTests
{
    [Fact]
    public void SetLanguageTranslatesFromTheLanguageFileAndFallsBackToTheDefaultText()
    {
        string dir = Path.Combine(Path.GetTempPath(), "zalviNorLanguage" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "language.loc"), "[english]\nGeneral_Close=Close\n[german]\nGeneral_Close=Schliessen\n");
        try
        {
            MultiLanguageUtil.SetLanguage(dir, "language.loc", "german");
            Assert.Equal("Schliessen", MultiLanguageUtil.TranslateStringID("General_Close", "Close"));
            // The text after "|" is the default, unused when a translation exists.
            Assert.Equal("Schliessen", MultiLanguageUtil.TranslateStringID("General_Close|Close"));
            Assert.Equal("Not translated", MultiLanguageUtil.TranslateStringID("Missing_Id|Not translated"));
            Assert.Equal("Missing_Id", MultiLanguageUtil.TranslateStringID("Missing_Id"));
            Assert.Equal("de", MultiLanguageUtil.SelectedLanguage.LanguageId);
            Assert.Equal(new[] { "english", "german" }, MultiLanguageUtil.GetSupportedLanguages().Select(l => l.EnglishName).ToArray());

            MultiLanguageUtil.SetLanguage("english");
            // Switching by name alone keeps using the file loaded above.
            Assert.Equal("Close", MultiLanguageUtil.TranslateStringID("General_Close", "Schliessen"));
        }
        finally
        {
            // Points the static state at a file that does not exist, so later tests don't read
            // this temporary language file.
            MultiLanguageUtil.SetLanguage(dir, "missing.loc", "english");
            Directory.Delete(dir, true);
        }
    }
}
