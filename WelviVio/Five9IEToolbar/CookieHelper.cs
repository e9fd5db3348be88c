using System;
using System.Net;
using System.Runtime.InteropServices;

namespace Five9IEToolbar
{
    /// <summary>
    /// Cookies of the side window's page: parsed from the start parameter and stored in the browser's
    /// cookie store.
    /// </summary>
    public class CookieHelper
    {
        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool InternetSetCookie(string url, string cookieName, string cookieData);

        /// <summary>
        /// cookieValue holds the address's cookies as "name=value" pairs separated by ';'.
        /// </summary>
        public static CookieContainer GetIECookieContainer(Uri uri, string cookieValue)
        {
            var container = new CookieContainer();
            foreach (var pair in cookieValue.Split(';'))
            {
                var separator = pair.IndexOf('=');
                if (separator > 0)
                {
                    container.Add(uri, new Cookie(pair.Substring(0, separator).Trim(), pair.Substring(separator + 1).Trim()));
                }
            }
            return container;
        }

        public static bool SetIECookie(string url, string cookie)
        {
            return InternetSetCookie(url, null, cookie);
        }
    }
}
