/*
 * Declares three IWebBrowser2 members as an embedded COM type: the loaded document as a late-bound
 * dynamic object, navigation, and the current URL.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), ComImport, TypeIdentifier, DefaultMember("Name")]
    public interface IWebBrowser2 : IWebBrowserApp, IWebBrowser
    {
        dynamic Document { [DispId(203)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Every argument is a VARIANT passed by reference, so callers pass object variables.
        /// </summary>
        [DispId(500)]
        void Navigate2([In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);

        string LocationURL { [DispId(211)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
