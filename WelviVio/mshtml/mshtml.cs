/*
 * Declares a small subset of the MSHTML document COM interfaces: reading and writing an element's
 * innerHTML, getting a document's body and forms, indexing a collection and submitting a form.
 * Calls are dispatched by the GUIDs and DispIds, so these must match the real COM interfaces.
 * TypeIdentifier makes these declarations type-equivalent to other definitions with the same GUID.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace mshtml
{
    [Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, DefaultMember("item"), TypeIdentifier]
    public interface IHTMLElementCollection : IEnumerable
    {
        /// <summary>
        /// DispId 0 with DefaultMember makes item the default member. Name and index are optional
        /// VARIANTs, and the result comes back as an IDispatch object.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object item([Optional, MarshalAs(UnmanagedType.Struct), In] object name, [Optional, MarshalAs(UnmanagedType.Struct), In] object index);
    }

    [Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, TypeIdentifier]
    public interface IHTMLElement
    {
        /// <summary>
        /// Marshalled as a BSTR in both directions, so setting it replaces the element's markup
        /// with the given string.
        /// </summary>
        string innerHTML
        {
            [DispId(-2147417086)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(-2147417086)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
    }

    [TypeIdentifier, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), ComImport]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        /// <summary>
        /// Only body and forms are declared on the document, both returned as COM interfaces.
        /// </summary>
        IHTMLElement body { [DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IHTMLElementCollection forms { [DispId(1010)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [Guid("3050F1F7-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier, DefaultMember("item"), ComImport]
    public interface IHTMLFormElement : IEnumerable
    {
        /// <summary>
        /// Submits the form through its COM dispatch member.
        /// </summary>
        [DispId(1009)]
        void submit();
    }

    [Guid("626FC520-A41E-11CF-A731-00A0C9082637"), ComImport, TypeIdentifier]
    public interface IHTMLDocument
    {
    }
}
