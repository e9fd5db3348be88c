using System.Globalization;
using System.Threading;
using Quavanor.RightNow.Freedom.Installer;
using Quavanor.RightNow.Localization;
using Xunit;

namespace Quavanor.Tests
{
    public class LocalizationTests
    {
        private static string InCulture(string culture, string key)
        {
            // Five9Localization finds the custom locale folder through the loaded installer dll.
            Assert.NotNull(typeof(Five9InstallerContext).Assembly.Location);
            var saved = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                return Five9Localization.GetLocalizedString(key);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void CustomFileWinsAndMissingOrSkippedKeysFallBackToResource()
        {
            // The custom file writes this key twice.
            Assert.Equal("Erreur", InCulture("fr-CA", "MessageBox.Error.Caption"));
            Assert.Equal("Error", InCulture("en-US", "MessageBox.Error.Caption"));
            // Commented and malformed lines of the custom file are skipped.
            Assert.Equal("Warning", InCulture("fr-CA", "MessageBox.Warning.Caption"));
            Assert.Equal("Message", InCulture("fr-CA", "MessageBox.Message.Caption"));
            // A key the custom file lacks comes from the embedded resource.
            Assert.Equal("Fax", InCulture("fr-CA", "Click2DialControl.PhoneType.Fax"));
        }

        [Theory]
        [InlineData(8, "fr-CA")]
        [InlineData(2, "en-US")]
        [InlineData(11, "ja-JP")]
        public void LanguageIdMapGivesUsableCultureNames(int langId, string expected)
        {
            var name = LanguageIdMap.GetCultureNameFromLangId(langId);
            Assert.Equal(expected, name);
            Assert.Equal(expected, new CultureInfo(name).Name);
        }
    }
}
