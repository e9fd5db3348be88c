using System;
using System.Runtime.InteropServices;

namespace Five9IEToolbar
{
    /// <summary>
    /// How the browser gives a toolbar button its site.
    /// </summary>
    [Guid("FC4801A3-2BA9-11CF-A229-00AA003D7352"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectWithSite
    {
        [PreserveSig]
        int SetSite([In, MarshalAs(UnmanagedType.IUnknown)] object site);

        [PreserveSig]
        int GetSite(ref Guid riid, out IntPtr ppvSite);
    }

    /// <summary>
    /// How the browser asks a toolbar button for its state and runs it.
    /// </summary>
    [Guid("B722BCCB-4E68-101B-A2BC-00AA00404770"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleCommandTarget
    {
        [PreserveSig]
        int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OLECMD[] prgCmds, IntPtr pCmdText);

        [PreserveSig]
        int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OLECMD
    {
        public uint cmdID;
        public uint cmdf;
    }
}
