/*
 * Holds the string constants the license dialog shares. These are resource keys looked up through
 * the resource handler, full type names compared against each control's type, button names used to
 * route clicks, the %1 placeholder and the separators used to tag exception sources.
 */
namespace licensing
{
	/// <summary>
	/// Summary description for CLicenseConstants.
	/// </summary>
	public class CLicenseConstants
	{
		public CLicenseConstants()
		{
		}

		public const string LIC_MENU_COPY = "LIC_MENU_COPY";
		public const string LICENSE_DIALOG = "LICENSE_DIALOG";

		public const string CONTROL_BUTTON = "System.Windows.Forms.Button";
		public const string CONTROL_LABEL = "System.Windows.Forms.Label";
		public const string CONTROL_PANEL = "System.Windows.Forms.Panel";
		/// <summary>
		/// These are compared with the exact full type name, so a subclass of any of these types
		/// matches none of them.
		/// </summary>
		public const string CONTROL_TEXTBOX = "CustomTextBox.CCustomTextBox";

		/// <summary>
		/// These must equal the designer Name of each button, because clicks are routed by
		/// button.Name.
		/// </summary>
		public const string GENERATE_BUTTON = "BTN_GENERATEAUTHCODE";
		public const string EXIT_BUTTON = "BTN_LICENSEEXIT";
		public const string COPY_BUTTON = "BTN_LICENSECOPY";

		public const string LIC_LM_BADSYSDATE = "LIC_LM_BADSYSDATE";
		public const string LIC_LM_BADSYSDATE_INFO = "LIC_LM_BADSYSDATE_INFO";
		public const string LIC_LONGGONE = "LIC_LONGGONE";
		public const string LIC_LONGGONE_INFO = "LIC_LONGGONE_INFO";
		public const string LIC_CONTACT = "LIC_CONTACT";
		public const string LIC_INVALID_GENERAL = "LIC_INVALID_GENERAL";
		public const string LIC_INVALID_GENERAL_INFO = "LIC_INVALID_GENERAL_INFO";

		public const string MODULUS_ONE = "%1";

        public const string PIPE = "|";
		public const string LICENSE_ERROR = "License Manager Error: ";
        public const string SPACE = " ";
    }
}
