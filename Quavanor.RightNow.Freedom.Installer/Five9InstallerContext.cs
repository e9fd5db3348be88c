/*
 * Finds and loads the CTI assemblies that the proxy add-ins forward to. One shared instance
 * creates a per-user folder under roaming application data. InitAssembly first tries a versioned
 * subfolder named by a version file, then falls back to the folder of this add-in's own DLL.
 * RightNowGlobalContext must be set before InitAssembly, because every load attempt logs through
 * it.
 */
using RightNow.AddIns.AddInViews;
using System;
using System.IO;
using System.Reflection;


namespace Quavanor.RightNow.Freedom.Installer
{
    public class Five9InstallerContext
    {
        /// <summary>
        /// Used here only for logging; AssemblyProxy assigns it before it calls InitAssembly.
        /// </summary>
        public IGlobalContext RightNowGlobalContext { get; set; }

        private const string CTI_ASSEMBLY_NAME = "Quavanor.RightNow.Freedom.Cti.dll";
        private const string CTILIB_ASSEMBLY_NAME = "Quavanor.RightNow.Freedom.CtiLib.dll";
        private const string RELATIVE_RN_FOLDER = @"\Quavanor\Rightnow\Adapter\";
        private const string CTI_FOLDER_NAME_TEMPLATE = "Quavanor.RightNow.Freedom.Cti-";

        /// <summary>
        /// Stays null until a CTI assembly loads, and IsAssemblyInitialized tests exactly this.
        /// </summary>
        private Assembly assembly;
        public Assembly Assembly { get { return assembly; } }
        private readonly string rnDirectory;

        private static Five9InstallerContext _instance;
        /// <summary>
        /// Created lazily on first access, and its constructor creates the adapter folder, so the
        /// first read of this property can touch the disk.
        /// </summary>
        public static Five9InstallerContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Five9InstallerContext();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Ensures the per-user adapter folder exists. RELATIVE_RN_FOLDER starts with a backslash,
        /// so "&lt;AppData&gt;" + it gives "&lt;AppData&gt;\Quavanor\Rightnow\Adapter\".
        /// </summary>
        protected Five9InstallerContext()
        {
            rnDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + RELATIVE_RN_FOLDER;
            if (!Directory.Exists(rnDirectory))
            {
                Directory.CreateDirectory(rnDirectory);
            }
        }

        /// <summary>
        /// The CTI assembly goes into the field, and the library beside it is loaded with its
        /// result discarded, so success depends only on the CTI file. With a null or empty dir
        /// nothing loads, and the result reflects whatever the field already holds.
        /// </summary>
        private bool LoadAssembliesFromDir(string dir)
        {
            if (!string.IsNullOrEmpty(dir))
            {
                var target = Path.Combine(dir, CTI_ASSEMBLY_NAME);

                assembly = LoadAssemblyFrom(target);
                target = Path.Combine(dir, CTILIB_ASSEMBLY_NAME);

                LoadAssemblyFrom(target);
            }
            return assembly != null;
        }

        /// <summary>
        /// Logs either outcome and returns null, rather than throwing, when the file is absent.
        /// </summary>
        private Assembly LoadAssemblyFrom(string target)
        {
            if (File.Exists(target))
            {
                RightNowGlobalContext.LogMessage("Load assembly file: " + target);
                return Assembly.LoadFrom(target);
            }
            else
            {
                RightNowGlobalContext.LogMessage("Cannot find assembly file: " + target);
                return null;
            }
        }

        /// <summary>
        /// The version file's text is the folder suffix. For example, "2.1" gives
        /// "&lt;rnDirectory&gt;Quavanor.RightNow.Freedom.Cti-2.1".
        /// </summary>
        public void InitAssembly()
        {
            string folder = null;
            bool result = false;
            var versionFile = rnDirectory + "version";
            if (File.Exists(versionFile))
            {
                var version = File.ReadAllText(versionFile).Trim();
                folder = rnDirectory + CTI_FOLDER_NAME_TEMPLATE + version;
                result = LoadAssembliesFromDir(folder);
            }

            // Reached both when the version file is absent and when its folder lacks the CTI
            // assembly.
            if (result == false)
            {
                RightNowGlobalContext.LogMessage("Version file is missed. Use current assembly from add-in directly");
                // This is the folder of the DLL holding this class, so the assemblies can ship
                // next to the add-in.
                folder = Path.GetDirectoryName(typeof(Five9InstallerContext).Assembly.Location);
                LoadAssembliesFromDir(folder);
            }
        }

        public bool IsAssemblyInitialized()
        {
            if( assembly == null)
            {
                return false;
            }

            return true;
        }
    }
}
