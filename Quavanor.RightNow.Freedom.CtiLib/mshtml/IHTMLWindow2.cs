namespace mshtml {
	
	
	/// <summary>
	/// Represents the return value of the window object
	/// </summary>
	[System.Reflection.DefaultMemberAttribute("item")]
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("332C4427-26CB-11D0-B483-00C04FD90119")]
	[System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IHTMLWindow2 : IHTMLFramesCollection2 {
		
		/// <summary>
		/// Retrieves or sets a string indicating the name of the window.
		/// </summary>
		string name {
			// Getter and setter share dispatch id 11, so late-bound callers reach both through the
			// same member; changing either id breaks the COM binding.
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Read-only; there is no setter with this id.
		/// </summary>
		IHTMLWindow2 window {
			// Dispatch id 22 returns the window itself as an interface, not a copy.
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
	}
}
