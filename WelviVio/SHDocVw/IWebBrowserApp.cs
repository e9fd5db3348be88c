/*
 * Empty embedded COM interface between IWebBrowser and IWebBrowser2 in the chain.
 */
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [Guid("0002DF05-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface IWebBrowserApp : IWebBrowser
    {
    }
}
