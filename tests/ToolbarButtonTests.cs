using System;
using System.IO;
using System.Linq;
using System.Threading;
using Five9IEToolbar;
using Five9IEToolbar.Settings;
using Xunit;

namespace Quavanor.Tests
{
    public class ToolbarButtonTests
    {
        /// <summary>
        /// The browser window that the button gets as its site.
        /// </summary>
        public class BrowserSite
        {
            public string LocationURL { get; set; }
        }

        [Fact]
        public void RunningTheButtonStartsTheSideWindowForTheCurrentPage()
        {
            var page = "https://shop.example.test/orders/" + Guid.NewGuid();
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quavanor", "Rightnow", "Adapter", "logs", "WelviVio.log");
            var button = new EvviNor.BraranixToolbarButton();
            var commandGroup = Guid.Empty;

            Assert.Equal(0, ((IObjectWithSite)button).SetSite(new BrowserSite { LocationURL = page }));
            Assert.Equal(0, ((IOleCommandTarget)button).Exec(ref commandGroup, 0, 0, IntPtr.Zero, IntPtr.Zero));

            // The side window logs its start parameters first thing. Under Mono it then stops at the
            // browser's shell windows, a COM object that does not exist there.
            var expected = string.Format("addonName:ie_braranix, toolbarHtml:{0}, ieLocationURL:{1},", Storage.GetPage("ie_braranix"), page);
            for (var waited = 0; waited < 60 && !LogHas(log, expected); waited++)
            {
                Thread.Sleep(500);
            }
            Assert.True(LogHas(log, expected), "The side window did not log: " + expected);
        }

        private static bool LogHas(string log, string text)
        {
            if (!File.Exists(log))
            {
                return false;
            }
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd().Contains(text);
            }
        }
    }
}
