/*
 * Declares the shell's collection of open windows as an embedded COM type; CoClass lets new
 * ShellWindows() create a ShellWindowsClass.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace SHDocVw
{
    /// <summary>
    /// The open shell and browser windows; enumerating it gives each window.
    /// </summary>
    [Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), ComImport, TypeIdentifier, CoClass(typeof(ShellWindowsClass))]
    public interface ShellWindows : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum slot; the custom marshaler wraps the returned
        /// IEnumVARIANT so that foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ShellWindowsClass
    {
    }
}
