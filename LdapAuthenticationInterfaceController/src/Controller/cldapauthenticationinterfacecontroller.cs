using System;


namespace LdapAuthenticationInterfaceController
{
	/// <summary>
	/// Wraps one native handle. Every call except Open requires Open first and otherwise throws
	/// error 1361. Success is signalled by not throwing.
	/// </summary>
	public class CLdapAuthenticationInterfaceController : ILdapAuthenticationInterfaceController
	{

		/// <summary>
		/// Set once the interface is opened.
		/// </summary>
		private bool m_bIsOpened;

		/// <summary>
		/// Holds a valid handle once the interface is opened.
		/// </summary>
		private uint m_uiHandle;
	   
		/// <summary>
		/// CLdapAuthenticationInterfaceController constructor
		/// </summary>
		public CLdapAuthenticationInterfaceController()
		{
			m_bIsOpened = false;
			m_uiHandle = 0;
		}

		public bool IsOpen() 
		{
			return m_bIsOpened;
		}

		/// <summary>
		/// Opens the LDAP Authentication interface. This should be called once prior to any function call.
		/// </summary>
		public void Open()
		{
			if(m_bIsOpened)
			{
				// Interface is already open
				return;
			}

			// Open the interface
			uint retcode = WrapLDAPAuthenticationInterface.Open(out m_uiHandle);

			// Check for error code
			if (retcode != 0)
			{   
				// Only the low 16 bits of the native code are reported, e.g. 0x00050007 gives 7.
				// m_bIsOpened stays false, so Open can be retried.
				throw CCustomExceptionHandler.CreateException(retcode & 0xFFFF, this.GetType().ToString(), "Open", System.Environment.StackTrace);
			}

			// Set the open flag
			m_bIsOpened = true;      
		}

		/// <summary>
		/// Closes the LDAP Authentication interface.
		/// </summary>
		public void Close()
		{
			if (!m_bIsOpened)
			{
				// Interface is not open
				throw CCustomExceptionHandler.CreateException(1361, this.GetType().ToString(), "Close", System.Environment.StackTrace);
			}

			// Close the interface
			uint retcode = WrapLDAPAuthenticationInterface.Close(m_uiHandle);

			// Clear the opened flag
			m_bIsOpened = false;

		  
			// Check for error code
			if (retcode != 0)
			{
				// The flag is already cleared, so after a failed close the interface counts as
				// closed and Open will reopen it.
				throw CCustomExceptionHandler.CreateException(retcode & 0xFFFF, this.GetType().ToString(), "Close", System.Environment.StackTrace);
			}
		}

		/// <summary>
		/// Returns nothing; a nonzero native code throws.
		/// </summary>
		public void IsUserConnected()
		{
			if (!m_bIsOpened)
			{
				// Interface is not open
				throw CCustomExceptionHandler.CreateException(1361, this.GetType().ToString(), "IsUserConnected", System.Environment.StackTrace);
			}

			uint retcode = WrapLDAPAuthenticationInterface.IsUserConnected(m_uiHandle);

			// Check for error code
			if (retcode != 0)
			{
				throw CCustomExceptionHandler.CreateException(retcode & 0xFFFF, this.GetType().ToString(), "IsUserConnected", System.Environment.StackTrace);
			}
		} 

		public void VerifyUserLogin(string strUserName, string strPassword)
		{
			if (!m_bIsOpened)
			{
				// Interface is not open
				throw CCustomExceptionHandler.CreateException(1361, this.GetType().ToString(), "VerifyUserLogin", System.Environment.StackTrace);
			}

			// The user name and password go to the native call unchecked, with no null or empty
			// test here.
			uint retcode = WrapLDAPAuthenticationInterface.VerifyUserLogin(m_uiHandle, strUserName, strPassword);

			// Check for error code
			if (retcode != 0)
			{
				throw CCustomExceptionHandler.CreateException(retcode & 0xFFFF, this.GetType().ToString(), "VerifyUserLogin", System.Environment.StackTrace);
			}
		}  

		public void IsPritatroUser()
		{

			if (!m_bIsOpened)
			{
				// Interface is not open
				throw CCustomExceptionHandler.CreateException(1361, this.GetType().ToString(), "IsPritatroUser", System.Environment.StackTrace);
			}

			uint retcode = WrapLDAPAuthenticationInterface.IsPritatroUser(m_uiHandle);

			// Check for error code
			if (retcode != 0)
			{
				throw CCustomExceptionHandler.CreateException(retcode & 0xFFFF, this.GetType().ToString(), "IsPritatroUser", System.Environment.StackTrace);
			}
		}

	}
}
