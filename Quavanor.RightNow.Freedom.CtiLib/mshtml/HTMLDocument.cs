namespace mshtml {
	
	
	/// <summary>
	/// The HTML document of a loaded page
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("3050F55F-98B5-11CF-BB82-00AA00BDCE0B")]
	[System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface HTMLDocument {
		
		/// <summary>
		/// Retrieves the window that holds the document.
		/// </summary>
		IHTMLWindow2 parentWindow {
			[System.Runtime.InteropServices.DispIdAttribute(1034)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
	}
}
