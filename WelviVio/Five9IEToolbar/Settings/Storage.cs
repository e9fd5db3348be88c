using Microsoft.Win32;

namespace Five9IEToolbar.Settings
{
    /// <summary>
    /// The installed settings of the adapter: the user's values under
    /// HKEY_CURRENT_USER\SOFTWARE\Quavanor\Adapter, else those of an install for all users under
    /// HKEY_LOCAL_MACHINE. A toolbar variant's page is the value named after the variant.
    /// </summary>
    public class Storage
    {
        private const string KEY = @"SOFTWARE\Quavanor\Adapter";
        private const string DEFAULT_FREEDOM_HOST = "app.quavanor.com";
        private const string DEFAULT_PAGE = "ie.main.html";

        public static string FreedomHost
        {
            get { return Read("FreedomHost") ?? DEFAULT_FREEDOM_HOST; }
        }

        public static string IdpLoginUrl
        {
            get { return Read("IdpLoginUrl") ?? string.Empty; }
        }

        /// <summary>
        /// True when the adapter is installed for all users, not for this user.
        /// </summary>
        public static bool AllUsers
        {
            get
            {
                using (var userKey = Registry.CurrentUser.OpenSubKey(KEY))
                using (var machineKey = Registry.LocalMachine.OpenSubKey(KEY))
                {
                    return userKey == null && machineKey != null;
                }
            }
        }

        public static string GetPage(string addonName)
        {
            return Read(addonName) ?? DEFAULT_PAGE;
        }

        private static string Read(string name)
        {
            foreach (var root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var key = root.OpenSubKey(KEY))
                {
                    var value = key == null ? null : key.GetValue(name) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }
            }
            return null;
        }
    }
}
