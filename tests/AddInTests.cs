using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ConsoleHost;
using Quavanor.RightNow.Freedom.Cti;
using Quavanor.RightNow.Freedom.Installer;
using Xunit;
using ChatAutomationAddIn = Quavanor.RightNow.Freedom.Cti.RightNow.AddIns.Five9ChatAutomationAddIn;
using NavigationProxy = Quavanor.RightNow.Freedom.Installer.RightNow.AddIns.Five9NavigationSectionFactory;
using ConsoleOpenHandler = Quavanor.RightNow.Freedom.Cti.RightNow.Events.ConsoleOpenEventHandler;
using ConsoleCloseProxy = Quavanor.RightNow.Freedom.Installer.RightNow.Events.ConsoleCloseEventHandler;

// The add-in contexts are process-wide singletons, and the adapter folder is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quavanor.Tests
{
    public class AddInTests
    {
        /// <summary>
        /// The CTI file name is copied into the versioned folder, and the tests expect it at the
        /// end of every load message.
        /// </summary>
        private const string CTI_DLL = "Quavanor.RightNow.Freedom.Cti.dll";
        /// <summary>
        /// Two parts of the code read this folder: InitAssembly looks here for the version file,
        /// and Five9Settings.Load looks here for settings.txt. The tests create and delete files in
        /// it directly.
        /// </summary>
        private static readonly string AdapterFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quavanor", "Rightnow", "Adapter");
        /// <summary>
        /// This is the folder of the installer assembly, where the CTI assembly is loaded from when
        /// no version file is present.
        /// </summary>
        private static readonly string OwnFolder = Path.GetDirectoryName(typeof(Five9InstallerContext).Assembly.Location);

        private static StandInGlobalContext InitAssembly()
        {
            var context = new StandInGlobalContext();
            Five9InstallerContext.Instance.RightNowGlobalContext = context;
            Five9InstallerContext.Instance.InitAssembly();
            return context;
        }

        [Fact]
        public void InitAssemblyLoadsFromVersionFolderElseFromOwnFolder()
        {
            // The folder name is the assembly name joined to the version written in the version
            // file. Both must say 9.9.9 for the versioned load to be picked.
            var versionFolder = Path.Combine(AdapterFolder, "Quavanor.RightNow.Freedom.Cti-9.9.9");
            var versionFile = Path.Combine(AdapterFolder, "version");
            Directory.CreateDirectory(versionFolder);
            // Overwriting lets a file left in the folder by an earlier run be replaced, so the
            // copy does not fail.
            File.Copy(Path.Combine(OwnFolder, CTI_DLL), Path.Combine(versionFolder, CTI_DLL), true);
            // The version is written with a trailing CRLF, and the assert below expects the 9.9.9
            // folder to be found anyway.
            File.WriteAllText(versionFile, "9.9.9\r\n");
            try
            {
                var context = InitAssembly();
                Assert.True(Five9InstallerContext.Instance.IsAssemblyInitialized());
                // A load counts as versioned only if the logged path names the Cti-9.9.9 folder
                // and ends with the DLL name.
                Assert.Contains(context.Messages, m => m.StartsWith("Load assembly file: ") && m.Contains("Cti-9.9.9") && m.EndsWith(CTI_DLL));
                Assert.DoesNotContain(context.Messages, m => m.StartsWith("Version file is missed"));
            }
            finally
            {
                // The cleanup sits in finally so that the fallback half of the test, and later
                // runs, always start with no version file.
                File.Delete(versionFile);
                Directory.Delete(versionFolder, true);
            }

            // The same singleton is initialized a second time. This shows InitAssembly can run
            // again, and that with the version file gone it logs the missing file and loads from
            // OwnFolder.
            var fallback = InitAssembly();
            Assert.True(Five9InstallerContext.Instance.IsAssemblyInitialized());
            Assert.Contains(fallback.Messages, m => m.StartsWith("Version file is missed"));
            Assert.Contains("Load assembly file: " + Path.Combine(OwnFolder, CTI_DLL), fallback.Messages);
        }

        [Fact]
        public void NavigationProxyForwardsServerSettingsToTheCtiSettings()
        {
            // The CTI assembly must be loaded before the proxy is created, because the proxy
            // forwards each property to the CTI side.
            InitAssembly();
            var proxy = new NavigationProxy();

            // The region shorthand ".EU" is expanded into the full main URL. A full URL, as on the
            // next assignment, is passed through unchanged.
            proxy.NetworkDomain = ".EU";
            Assert.Equal("https://app.quavanor.eu/clients/integrations/rn.main.html", proxy.NetworkDomain);
            Assert.Equal(proxy.NetworkDomain, Five9ApplicationContext.Instance.MainFreedomURL);
            proxy.NetworkDomain = "https://agent.example.test/clients/integrations/rn.main.html";
            Assert.Equal("https://agent.example.test/clients/integrations/rn.main.html", Five9ApplicationContext.Instance.MainFreedomURL);

            proxy.CreateNewObjectIfNotFound = "Incident";
            proxy.IncidentIDFields = "Custom.IncidentId";
            proxy.ContactIDFields = "Call.number";
            proxy.MyCallsTodayReportId = 100;
            proxy.IdpLoginUrl = "https://idp.example.test/login";
            proxy.InteractionPopupTimeoutSec = 30;
            proxy.EnableWildcardSearch = true;
            proxy.ScreenpopC2DSearch = true;
            proxy.LogPrivateNoteToIncident = true;
            proxy.MultipleSearchContactReportId = 200;
            proxy.IncidentMandatoryForCallLog = true;

            // Every proxy setter above writes through at once, so the settings object read after
            // all of them holds each value.
            var settings = Five9ApplicationContext.Instance.Five9AddInSettings;
            Assert.Equal("Incident", settings.CreateNewObjectIfNotFound);
            Assert.Equal("Custom.IncidentId", settings.IncidentIDFields);
            Assert.Equal("Call.number", settings.ContactIDFields);
            Assert.Equal(100, settings.MyCallsTodayReportId);
            Assert.Equal("https://idp.example.test/login", settings.IdpLoginUrl);
            Assert.Equal(30, settings.InteractionPopupTimeoutSec);
            Assert.True(settings.EnableWildcardSearch && settings.ScreenpopC2DSearch && settings.LogPrivateNoteToIncident && settings.IncidentMandatoryForCallLog);
            Assert.Equal(200, settings.MultipleSearchContactReportId);
            // The proxy getter gives back the value stored in the settings rather than a copy of
            // its own.
            Assert.Equal(200, proxy.MultipleSearchContactReportId);
        }

        [Fact]
        public void ConsoleOpenAndCloseReachTheAddInThroughItsProxy()
        {
            InitAssembly();
            // The open handler gets its own context and is expected to log its initialization
            // there.
            var console = new StandInGlobalContext();
            Assert.True(new ConsoleOpenHandler().Initialize(console));
            Assert.Contains("ConsoleOpenEventHandler Initialized", console.Messages);

            // Notify receives only a close reason. So its log line is looked for in the context
            // that the application context holds, not in the console context created above.
            new ConsoleCloseProxy().Notify(System.Windows.Forms.CloseReason.UserClosing);
            var shared = (StandInGlobalContext)Five9ApplicationContext.Instance.RightNowGlobalContext;
            Assert.Contains("ConsoleCloseEventHandler notified of ConsoleClose event", shared.Messages);
        }

        [Fact]
        public void SettingsLoadReadsTheAdapterFolderFileElseKeepsDefaults()
        {
            // Load reads settings.txt from the adapter folder. A line starting with # is skipped,
            // and key = value lines may have spaces around the equals sign.
            var settingsFile = Path.Combine(AdapterFolder, "settings.txt");
            Directory.CreateDirectory(AdapterFolder);
            File.WriteAllLines(settingsFile, new[] { "# workstation settings", "HideJavascriptErrors = true" });
            try
            {
                Five9Settings.Load();
                Assert.True(Five9Settings.Settings.HideJavascriptErrors);
            }
            finally
            {
                File.Delete(settingsFile);
            }

            // With the file gone, Load sets the flag back to its default of false instead of
            // keeping the value from the previous load.
            Five9Settings.Load();
            Assert.False(Five9Settings.Settings.HideJavascriptErrors);
        }

        [Fact]
        public void AddInInitializeSetsConsoleCultureAndKeepsFirstContext()
        {
            // Initialize changes the current thread's UI culture, so the original culture is
            // restored in finally and other tests are not affected.
            var saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                var first = new StandInGlobalContext { LanguageId = 11 };
                var second = new StandInGlobalContext { LanguageId = 8 };

                // The console's LanguageId decides the UI culture: the asserts expect 11 to give
                // ja-JP and 8 to give fr-CA.
                Assert.True(new ChatAutomationAddIn().Initialize(first));
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);
                // The kept context may already have been set by an earlier test. The test only
                // checks that the second Initialize does not replace it.
                var kept = Five9ApplicationContext.Instance.RightNowGlobalContext;
                Assert.True(new ChatAutomationAddIn().Initialize(second));
                Assert.Equal("fr-CA", Thread.CurrentThread.CurrentUICulture.Name);

                Assert.NotNull(kept);
                Assert.Same(kept, Five9ApplicationContext.Instance.RightNowGlobalContext);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
