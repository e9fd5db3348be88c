/*
 * Looks up localized text by name for the current thread's UI culture. Each call first tries to
 * load custom locale text files from a folder found relative to a loaded installer assembly. The
 * files are kept in a shared static cache keyed by file name, such as "lang.fr-FR". A name found
 * in the matching custom dictionary wins. Otherwise the lookup falls back to an embedded resource
 * set through a lazily created ResourceManager. Any exception is logged and a fixed message is
 * returned instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using log4net;

namespace Quavanor.RightNow.Localization
{
    public class Five9Localization
    {
        private const string RELATIVE_RN_FOLDER = "\\Quavanor\\Rightnow\\Adapter\\";
        private const string CUSTOM_LOCALE_NAME_PATTERN = "*.txt";
        private const string CUSTOM_LOCALE_FILE_PREFIX = "lang";
        private const string LOCALE_RESOURCE = "Quavanor.RightNow.Localization.Resources.lang";
        private const string INSTALLER_ASSEMBLY_NAME = "Quavanor.RightNow.Freedom.Installer.dll";
        private const string CUSTOM_LOCALIZATION_ADDIN_PATH = "Quavanor.OracleSvC.CustomLocalization\\locales\\";

        private static readonly ILog log = LogManager.GetLogger(typeof(Five9Localization));

        /// <summary>
        /// Keyed by locale file name without extension; each value maps text names to the custom
        /// text read from that file.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> customLocalizations =
            new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Cleared after the first load attempt that found the installer assembly, even if the
        /// locales folder was missing, so the folder is not checked again.
        /// </summary>
        private static bool isFirstInit = true;

        private static ResourceManager resourceManager;

        public static string GetLocalizedString(string name)
        {
            try
            {
                CacheLocales();

                var langName = Thread.CurrentThread.CurrentUICulture.Name;
                // For example, a UI culture of "fr-FR" gives "lang.fr-FR", matching a file named
                // lang.fr-FR.txt.
                var localeFileName = string.Format("{0}.{1}", CUSTOM_LOCALE_FILE_PREFIX, langName);
                log.DebugFormat("Get localization:{0} for {1}", localeFileName, name);
                if (customLocalizations.ContainsKey(localeFileName))
                {
                    var customLocalization = customLocalizations[localeFileName];
                    if (customLocalization.ContainsKey(name))
                    {
                        return customLocalization[name];
                    }
                    log.WarnFormat("No localization:{0} exists for value:{1}. Localization from Manifest resource will be used", localeFileName, name);
                }

                // Created on the first fallback lookup and reused by every later call.
                if (resourceManager == null)
                {
                    foreach (var resource in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                    {
                        log.Debug("Manifest Resource Name: " + resource);
                    }
                    log.Debug("Get resource manager for locale in current thread: " + Thread.CurrentThread.CurrentUICulture.Name);
                    resourceManager = new ResourceManager(LOCALE_RESOURCE,
                        Assembly.GetExecutingAssembly());
                }

                // ResourceManager returns null when the name is not in the embedded resources.
                return resourceManager.GetString(name);
            }
            catch (Exception e)
            {
                log.Error("Exception", e);
            }

            // Reached only when an exception was caught above.
            return "No localization found";
        }

        private static string GetAddinPath()
        {
            // A null result makes CacheLocales skip loading, so loading is retried on every call
            // until the assembly appears.
            var assemblyInstaller = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(el => el.ManifestModule.Name.Equals(INSTALLER_ASSEMBLY_NAME));

            if (assemblyInstaller == null)
            {
                return null;
            }

            return assemblyInstaller.Location;
        }

        private static void CacheLocales()// Gets file names and addresses of all the locals avaible in the system
        {
            var addinPath = GetAddinPath();

            // For example, an installer at C:\A\B\X.dll gives addinFolder C:\A\B, rnFolder C:\A
            // and locDir C:\A\Quavanor.OracleSvC.CustomLocalization\locales\.
            if (isFirstInit && !string.IsNullOrEmpty(addinPath) && customLocalizations.Count == 0)
            {
                //Directory paths to get to the file without ending in a frontslash
                var addinFolder = Directory.GetParent(addinPath).FullName;
                var rnFolder = Directory.GetParent(addinFolder).ToString();

                var locDir = string.Format("{0}\\{1}", rnFolder, CUSTOM_LOCALIZATION_ADDIN_PATH);
                if (Directory.Exists(locDir))
                {
                    log.Debug("Load custom localization files");
                    foreach (var localeFile in Directory.GetFiles(locDir, CUSTOM_LOCALE_NAME_PATTERN))
                    {
                        log.Debug("Add localization: " + Path.GetFileNameWithoutExtension(localeFile));
                        // Each file is keyed by its name without the extension.
                        customLocalizations.Add(Path.GetFileNameWithoutExtension(localeFile), ReadKeyPairFileToDictionary(localeFile));
                    }
                    log.Debug("Loaded localization files: " + customLocalizations.Count);
                }
                else
                {
                    log.Debug("No Quavanor custom localization addin installed in " + locDir);
                }

                isFirstInit = false;
            }
        }

        private static Dictionary<string, string> ReadKeyPairFileToDictionary(string filename)
        {
            var result = new Dictionary<string, string>();

            var lines = File.ReadAllLines(filename);
            foreach (var line in lines)
            {
                // Lines starting with '#' or ';' are comments.
                if (line.StartsWith("#") || line.StartsWith(";"))
                {
                    continue;
                }

                var keyPair = line.Split('=');

                // Lines that do not split into exactly two parts are skipped. For example, "a=b=c"
                // gives three parts and a blank line gives one, so a value containing '=' cannot
                // be stored.
                if (keyPair.Length != 2)
                {
                    continue;
                }

                // A key repeated within one file keeps its last value. Keys and values are kept
                // exactly as written, with no trimming.
                result[keyPair[0]] = keyPair[1];
            }

            return result;
        }
    }
}
