using System.Runtime.InteropServices;

// The native C++ types of the IshController's mixed code. Module1 handles them only through
// pointers; each has the size of its 64-bit native object.
namespace std
{
	/// <summary>
	/// Bodies are empty; only sizeof and pointer offsets matter, so each Size must match the native
	/// object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct StdStringBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct IshAdapter { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct StdItemVector { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct StdPtrVector { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IshWorker { }
	/// <summary>
	/// Two pointer slots: byte buffer at offset 0, second buffer at offset 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CIshMemory { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IUnknown { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CIshList { }
}
