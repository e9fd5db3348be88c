using System.Runtime.InteropServices;

namespace SHDocVw
{
    /// <summary>
    /// A browser window; its default interface is IWebBrowser2.
    /// </summary>
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), ComImport, TypeIdentifier("EAB22AC0-30C1-11CF-A7EB-0000C05BAE0B", "SHDocVw.InternetExplorer")]
    public interface InternetExplorer : IWebBrowser2
    {
    }
}
