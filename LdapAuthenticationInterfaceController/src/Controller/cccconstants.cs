/*
 * String constants that name this component and format exception locations.
 */
namespace LdapAuthenticationInterfaceController
{
	public class CCCConstants
	{
		public const string COMP_SOURCE = "LdapAuthenticationInterfaceController";
		public const string COMMA_SPACE = ", ";
		public const string PIPE = "|";
	}
}
