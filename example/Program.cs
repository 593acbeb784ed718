using System;
using custom_exception;
using LdapAuthenticationInterfaceController;

namespace Example
{
	/// <summary>
	/// A caller of the Security component.
	///   ldap USER PASSWORD   logs in through the LDAP authentication interface.
	/// </summary>
	internal static class Program
	{
		private const string USAGE = "usage: Example.exe ldap USER PASSWORD";

		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length == 3 && args[0] == "ldap")
			{
				return Ldap(args[1], args[2]);
			}
			Console.Error.WriteLine(USAGE);
			return 2;
		}

		private static int Ldap(string user, string password)
		{
			CLdapAuthenticationInterfaceController controller = new CLdapAuthenticationInterfaceController();
			int refused = Ask("Open", controller.Open);
			refused += Ask("VerifyUserLogin " + user, () => controller.VerifyUserLogin(user, password));
			refused += Ask("IsUserConnected", controller.IsUserConnected);
			refused += Ask("IsPritatroUser", controller.IsPritatroUser);
			refused += Ask("Close", controller.Close);
			return refused == 0 ? 0 : 1;
		}

		/// <summary>
		/// Prints the call's answer: ok, or the ErrorID that it throws.
		/// </summary>
		private static int Ask(string call, Action action)
		{
			try
			{
				action();
				Console.WriteLine(call + ": ok");
				return 0;
			}
			catch (CCustomException ex)
			{
				Console.WriteLine(call + ": ErrorID " + ex.ErrorID);
				return 1;
			}
		}
	}
}
