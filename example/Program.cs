/*
 * Runs one of two checks chosen by the command-line arguments and turns the outcome into an exit
 * code: 0 on success, 1 on refusal, 2 on bad usage. The ldap mode runs five controller calls in
 * order through Ask, which turns a CCustomException into a printed ErrorID and a count of 1. The
 * license mode builds a licence dialog with its string resources and shows it only when
 * verification fails.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using custom_exception;
using LdapAuthenticationInterfaceController;
using licensing;
using resource_handler;

namespace Example
{
	/// <summary>
	/// A caller of the Security component.
	///   ldap USER PASSWORD                logs in through the LDAP authentication interface.
	///   license PATH VERSION FEATURE...   verifies a licence and, refused, shows the licence dialog.
	/// </summary>
	internal static class Program
	{
		private const string USAGE = "usage: Example.exe ldap USER PASSWORD | license PATH VERSION FEATURE...";

		/// <summary>
		/// Windows Forms needs a single-threaded apartment to run the licence dialog.
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length == 3 && args[0] == "ldap")
			{
				return Ldap(args[1], args[2]);
			}
			if (args.Length >= 4 && args[0] == "license")
			{
				// The features are the arguments from index 3 on, so "license p 2 A B" gives ["A",
				// "B"].
				string[] features = new string[args.Length - 3];
				Array.Copy(args, 3, features, 0, features.Length);
				return License(args[1], args[2], features);
			}
			Console.Error.WriteLine(USAGE);
			return 2;
		}

		private static int Ldap(string user, string password)
		{
			CLdapAuthenticationInterfaceController controller = new CLdapAuthenticationInterfaceController();
			// Each Ask adds 0 or 1, so later calls still run after a failure. Exceptions of other
			// types are not caught and leave Main.
			int refused = Ask("Open", controller.Open);
			refused += Ask("VerifyUserLogin " + user, () => controller.VerifyUserLogin(user, password));
			refused += Ask("IsUserConnected", controller.IsUserConnected);
			refused += Ask("IsPritatroUser", controller.IsPritatroUser);
			refused += Ask("Close", controller.Close);
			return refused == 0 ? 0 : 1;
		}

		private static int License(string path, string version, string[] features)
		{
			CResourceHandler strings = new CResourceHandler(new ResourceManager("licensing.LicenseStrings", typeof(CLicenseDialog).Assembly));
			// A single feature takes the string constructor, and two or more go in as an
			// ArrayList.
			using (CLicenseDialog dialog = (features.Length == 1)
				? new CLicenseDialog(strings, features[0], version, path)
				: new CLicenseDialog(strings, new ArrayList(features), version, path))
			{
				if (dialog.VerifyLicense(0))
				{
					Console.WriteLine("licensed");
					return 0;
				}
				Console.WriteLine("refused: see the dialog");
				// Application.Run blocks until the dialog closes. A refusal still returns 1,
				// whatever the user does in the dialog.
				Application.Run(dialog);
				return 1;
			}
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
