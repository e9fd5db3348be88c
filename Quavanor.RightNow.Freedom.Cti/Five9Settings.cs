/*
 * Reads the per-user settings file once and publishes the result as a single shared instance that
 * other code reads through Settings. Until Load runs, Settings returns an object with every
 * setting at its default, so HideJavascriptErrors is false.
 */
namespace Quavanor.RightNow.Freedom.Cti
{
    using System;
    using System.IO;
    using log4net;

    /// <summary>
    /// The workstation's own settings, read from the plain "name=value" file settings.txt in the
    /// per-user adapter folder. Settings missing from the file, or the whole file, keep their
    /// defaults.
    /// </summary>
    public class Five9Settings
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9Settings));
        private const string RELATIVE_RN_FOLDER = @"\Quavanor\Rightnow\Adapter\";
        private const string SETTINGS_FILE_NAME = "settings.txt";

        /// <summary>
        /// Replaced as a whole by Load rather than changed in place, so a reader never sees a
        /// half-filled object.
        /// </summary>
        private static Five9Settings _settings = new Five9Settings();

        public static Five9Settings Settings
        {
            get { return _settings; }
        }

        public bool HideJavascriptErrors { get; set; }

        public static void Load()
        {
            var settings = new Five9Settings();
            var settingsFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + RELATIVE_RN_FOLDER + SETTINGS_FILE_NAME;
            if (File.Exists(settingsFile))
            {
                foreach (var line in File.ReadAllLines(settingsFile))
                {
                    // A line splits into exactly two parts only when it has one '='. A line like
                    // "HideJavascriptErrors=true=x" therefore gives three parts and is skipped.
                    var pair = line.Split('=');
                    bool hide;
                    // The key match is case-sensitive, but bool.TryParse is not and the value is
                    // trimmed. " HideJavascriptErrors = True " sets true, while "yes" or "1" is
                    // ignored. When the key appears more than once, the last valid line wins.
                    if (pair.Length == 2 && pair[0].Trim() == "HideJavascriptErrors" && bool.TryParse(pair[1].Trim(), out hide))
                    {
                        settings.HideJavascriptErrors = hide;
                    }
                }
            }
            else
            {
                log.Info("No settings file, defaults are used: " + settingsFile);
            }
            _settings = settings;
            log.Info("HideJavascriptErrors: " + settings.HideJavascriptErrors);
        }
    }
}
