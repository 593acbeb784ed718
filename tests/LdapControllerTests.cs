/*
 * Checks the LDAP controller against a user file named by the LDAP_USERS_FILE environment
 * variable: its open and closed state, logins, and the error numbers of refusals.
 */
using System;
using System.IO;
using custom_exception;
using LdapAuthenticationInterfaceController;
using Xunit;

namespace Security.Tests
{
	public class LdapControllerTests : IDisposable
	{
		private readonly string usersFile = Path.GetTempFileName();
		private readonly CLdapAuthenticationInterfaceController controller = new CLdapAuthenticationInterfaceController();

		public LdapControllerTests()
		{
			// Each line holds a name, a password and a flag; ann has 1 and ben 0, and the last
			// test ties ben's 0 to IsPritatroUser refusing.
			File.WriteAllText(usersFile, "ann secret 1\nben pass 0\n");
			// xUnit builds a new instance for each test, so every test gets its own temporary file
			// and variable.
			Environment.SetEnvironmentVariable("LDAP_USERS_FILE", usersFile);
		}

		public void Dispose()
		{
			File.Delete(usersFile);
		}

		[Fact]
		public void LoginSession()
		{
			controller.Open();
			Assert.True(controller.IsOpen());
			controller.VerifyUserLogin("ann", "secret");
			controller.IsUserConnected();
			controller.IsPritatroUser();
			controller.Close();
			Assert.False(controller.IsOpen());
		}

		[Fact]
		public void CallsOnAClosedInterfaceThrow1361()
		{
			Assert.Equal(1361u, Assert.Throws<CCustomException>(() => controller.VerifyUserLogin("ann", "secret")).ErrorID);
			Assert.Equal(1361u, Assert.Throws<CCustomException>(() => controller.Close()).ErrorID);
		}

		[Fact]
		public void RefusalsCarryTheAdapterCode()
		{
			controller.Open();
			Assert.Equal(2006u, Assert.Throws<CCustomException>(() => controller.VerifyUserLogin("ann", "wrong")).ErrorID);
			// After the failed login no user is connected, so IsUserConnected is refused with
			// 2007.
			Assert.Equal(2007u, Assert.Throws<CCustomException>(() => controller.IsUserConnected()).ErrorID);
			controller.VerifyUserLogin("ben", "pass");
			Assert.Equal(2008u, Assert.Throws<CCustomException>(() => controller.IsPritatroUser()).ErrorID);
			controller.Close();
		}
	}
}
