namespace LdapAuthenticationInterfaceController
{
	public interface ILdapAuthenticationInterfaceController
	{ 

		/// <summary>
		/// Opens the LDAP Authentication interface. This should be called once prior to any function call.
		/// </summary>
		/// <returns>None</returns>
		void Open();


		/// <summary>
		/// Closes the LDAP Authentication interface.
		/// </summary>
		void Close();

		/// <summary>
		/// Per Open's summary, call Open once before this and the other calls.
		/// </summary>
		void VerifyUserLogin(string strUserName, string strPassword);

		void IsUserConnected();

		void IsPritatroUser();

		bool IsOpen();

	}
}
