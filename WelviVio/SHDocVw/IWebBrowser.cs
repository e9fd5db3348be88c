/*
 * Empty embedded COM interface, the base of IWebBrowserApp and IWebBrowser2.
 */
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B"), ComImport, TypeIdentifier]
    public interface IWebBrowser
    {
    }
}
