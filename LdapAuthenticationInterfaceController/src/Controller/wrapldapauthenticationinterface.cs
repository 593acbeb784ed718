/*
 * Declares the native exports the controller calls through platform invoke; each returns a 32-bit
 * status that the controller treats as an error when it is nonzero.
 */
using System;
using System.Runtime.InteropServices;

namespace LdapAuthenticationInterfaceController
{
	class WrapLDAPAuthenticationInterface
	{
		/// <summary>
		/// The managed name Open binds to the native export OpenRL, and the handle comes back
		/// through the out parameter.
		/// </summary>
		[DllImport(@"ldapauthenticationinterfaceadapter.dll", EntryPoint = "OpenRL")]
		public extern static UInt32 Open(out UInt32 uiHandle);

		[DllImport(@"ldapauthenticationinterfaceadapter.dll", EntryPoint = "CloseRL")]
		public extern static UInt32 Close(UInt32 uiHandle);

		/// <summary>
		/// Both strings are marshaled as COM BSTRs.
		/// </summary>
		[DllImport(@"ldapauthenticationinterfaceadapter.dll", EntryPoint = "VerifyUserLogin")]
		public extern static UInt32 VerifyUserLogin(UInt32 uiHandle, [MarshalAs(UnmanagedType.BStr)] string strUserName, [MarshalAs(UnmanagedType.BStr)] string strPassword);


		[DllImport(@"ldapauthenticationinterfaceadapter.dll", EntryPoint = "IsUserConnected")]
		public extern static UInt32 IsUserConnected(UInt32 uiHandle);

		[DllImport(@"ldapauthenticationinterfaceadapter.dll", EntryPoint = "IsPritatroUser")]
		public extern static UInt32 IsPritatroUser(UInt32 uiHandle);

	}
}
