namespace mshtml {
	
	
	/// <summary>
	/// Represents the collection of frames of a window
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("332C4426-26CB-11D0-B483-00C04FD90119")]
	[System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IHTMLFramesCollection2 {
	}
}
