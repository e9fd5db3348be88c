namespace Shell32
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interop declaration of the Shell Folder dual interface. Only the members in use are
    /// declared; the _VtblGap placeholders keep each of them at its own vtable slot, by which a
    /// call is made.
    /// </summary>
    [Guid("BBCBDE60-C3FF-11CE-8350-444553540000"), DefaultMember("Title"), TypeIdentifier]
    [ComImport]
    public interface Folder
    {
        void _VtblGap1_4();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020004)]
        FolderItems Items();
        void _VtblGap2_3();
        [DispId(0x60020008)]
        void CopyHere([In, MarshalAs(UnmanagedType.Struct)] object vItem, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vOptions);
    }

    [ComImport, TypeIdentifier, Guid("744129E0-CBE5-11CE-8350-444553540000")]
    public interface FolderItems : IEnumerable
    {
        void _VtblGap1_4();
        /// <summary>
        /// DispId -4 is the standard new-enum member. The custom marshaler wraps the COM enumerator
        /// as an IEnumerator so that the items can be iterated with foreach.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
