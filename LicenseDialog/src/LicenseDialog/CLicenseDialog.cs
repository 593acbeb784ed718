/*
 * Shows a licensing dialog that checks a feature through CLicenseManager. When the check fails, it
 * explains the error and lets the user generate and copy an authorization code. Either constructor
 * validates its arguments, localizes the buttons and labels by walking the control tree, hides the
 * code panel, then initializes the manager and points it at the parent of the given path. Callers
 * then call VerifyLicense: true means the feature is licensed, while false means the labels now
 * describe the error and the form is ready to show. Button clicks route by control name to Close,
 * Generate or Copy, and Dispose calls mterminate once a manager exists.
 */
using System;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using custom_exception;
using CustomTextBox;
using resource_handler;
using form_template;
using flex_licensing;

namespace licensing
{
	/// <summary>
	/// Summary description for CLicenseDialog.
	/// </summary>
	public class CLicenseDialog : CFormTemplate
	{
		/// <summary>
		/// VerifyLicense fills these labels, overwriting the text MapControlsAndEvents first loads
		/// from resources keyed by each label's Name.
		/// </summary>
		private System.Windows.Forms.Label LBL_ERROR_NUMBER;
		private System.Windows.Forms.Label LBL_INSTRUCTION_MESSAGE;
		private System.Windows.Forms.Label LBL_ERROR_MESSAGE;
		/// <summary>
		/// These buttons are localized and wired by their Name in MapControlsAndEvents, so the
		/// designer names must match CLicenseConstants.
		/// </summary>
		private System.Windows.Forms.Button BTN_GENERATEAUTHCODE;
		private System.Windows.Forms.Button BTN_LICENSEEXIT;
		private System.Windows.Forms.Label LBL_AUTHCODE;
		/// <summary>
		/// panelAuth holds the code text box and the copy button; the form height grows or shrinks
		/// by its height whenever it is shown or hidden.
		/// </summary>
		private System.Windows.Forms.Panel panelAuth;
		private System.Windows.Forms.Panel panelButtons;

		private CustomTextBox.CCustomTextBox TXT_AUTHCODEVAL;
		private System.Windows.Forms.Button BTN_LICENSECOPY;

		/// <summary>
		/// Arguments for ShowHideAuthPanel; any value other than SHOW_PANE hides the panel.
		/// </summary>
		private const int SHOW_PANE=1;
		private const int HIDE_PANE=0;

		/// <summary>
		/// The parent directory of the constructor's path argument, which is passed to
		/// SetLicenseDir.
		/// </summary>
		private String licensePath = null;

		/// <summary>
		/// This stays null if construction fails before the manager is created, and Dispose checks
		/// it before calling mterminate.
		/// </summary>
		private CLicenseManager licenseMan = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private CResourceHandler resourceHandler = null;

		// Constructor for GeoPlot/Horizon applications
		public CLicenseDialog(CResourceHandler resHandler, String feature, String version, String path)
		{
			// The controls must exist before MapControlsAndEvents and ShowHideAuthPanel run below.
			InitializeComponent();

			//Input Validation
			if((path == null) || (path.Length == 0) || 
				(version == null) || (version.Length == 0) ||
				!Directory.Exists(path) ||
				(resHandler == null))

			{
				// Error 3454 covers an empty or null path or version, a path that is not an
				// existing directory, or a null resource handler; feature is not checked.
				throw CCustomExceptionHandler.CreateException(
					3454u, 
					GetType().ToString(), 
					"CLicenseDialog", 
					Environment.StackTrace);
			}
			
			// GetDirectoryName drops the last path segment: "C:\lic\app" gives "C:\lic", while
			// "C:\lic\app\" gives "C:\lic\app".
			try
			{
				// if user hits request to remove dir, then get parent dir
				licensePath = Path.GetDirectoryName(path);

				resourceHandler = resHandler;

				// The title comes from the resource keyed LICENSE_DIALOG.
				this.Text = resourceHandler.GetString(CLicenseConstants.LICENSE_DIALOG);

				// map and setup controls
				MapControlsAndEvents(this.Controls);
				
				// The form is designed at 289 client pixels high; hiding the 65-pixel code panel
				// here leaves the 224-pixel top panel.
				ShowHideAuthPanel(HIDE_PANE);

				// minitialize is called before the manager is constructed, and Dispose pairs it
				// with mterminate.
				CLicenseManager.minitialize();
				licenseMan = new CLicenseManager(feature, version);
				licenseMan.SetLicenseDir(licensePath);
				
				//Set StartPosition
				this.StartPosition = FormStartPosition.CenterScreen;
			}	
			catch(CCustomException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				//If exception thrown not custom exception
				if (CCustomException.CheckErrorIDExsists(ex) == false)
				{
					// An exception with no error ID gets 3456 prepended to its Source before being
					// rethrown, so "mscorlib" becomes "3456|mscorlib".
					ex.Source = 3456u.ToString() + CLicenseConstants.PIPE + ex.Source;
				}

				CCustomException.Rethrow(ex);
			}

		}

		// Constructor for topo applications
		public CLicenseDialog (CResourceHandler resHandler, ArrayList featureList, String version, String path)
		{
			// This runs the same sequence as the single-feature constructor; only the
			// CLicenseManager overload differs, taking the feature list.
			InitializeComponent();

			//Input Validation
			if((path == null) || (path.Length == 0) || 
				(version == null) || (version.Length == 0) ||
				!Directory.Exists(path) ||
				(resHandler == null))

			{
				throw CCustomExceptionHandler.CreateException(
					3454u, 
					GetType().ToString(), 
					"CLicenseDialog", 
					Environment.StackTrace);
			}
			
			try
			{
				// if user hits request to remove dir, then get parent dir
				licensePath = Path.GetDirectoryName(path);

				resourceHandler = resHandler;

				this.Text = resourceHandler.GetString(CLicenseConstants.LICENSE_DIALOG);

				// map and resize controls
				MapControlsAndEvents(this.Controls);
				
				ShowHideAuthPanel(HIDE_PANE);

				CLicenseManager.minitialize();
				// The list is passed on unchanged, and its contents are not checked here.
				licenseMan = new CLicenseManager(featureList, version);
				licenseMan.SetLicenseDir(licensePath);
				
				//Set StartPosition
				this.StartPosition = FormStartPosition.CenterScreen;
			}	
			catch(CCustomException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				//If exception thrown not custom exception
				if (CCustomException.CheckErrorIDExsists(ex) == false)
				{
					ex.Source = 3456u.ToString() + CLicenseConstants.PIPE + ex.Source;
				}

				CCustomException.Rethrow(ex);
			}

		}

		/// <summary>
		/// Recurses through panels and localizes each Button and Label, using the control's Name as
		/// the resource key. Types are matched by exact full type name, so other control types,
		/// including subclasses, are left untouched.
		/// </summary>
		private void MapControlsAndEvents(Control.ControlCollection controls)
		{
			String name;
			Panel panel;
			Control.ControlCollection childControls;

			String contextMenuText;

			foreach (Control control in controls) 
			{
				name = control.GetType().ToString();

				switch (name) 
				{
					case CLicenseConstants.CONTROL_PANEL:
						panel = (Panel)control;
						childControls = panel.Controls;
	
						MapControlsAndEvents(childControls);
		
						break;
					case CLicenseConstants.CONTROL_BUTTON:
						control.TabStop = true;
						control.Text = resourceHandler.GetString(control.Name);

						// Removing the handler before adding it keeps a single ControlClicked
						// handler even if this method runs again on the same controls.
						control.Click -= new System.EventHandler(this.ControlClicked);
						control.Click += new System.EventHandler(this.ControlClicked);

						break;
					
					// This configures TXT_AUTHCODEVAL directly rather than the matched control;
					// the designer adds only that one CCustomTextBox.
					case CLicenseConstants.CONTROL_TEXTBOX:
						control.TabStop = false;

						TXT_AUTHCODEVAL.ReadOnly = true;
						TXT_AUTHCODEVAL.ValueType = CCustomTextBox.valueTypes.VALUE_TYPE_STRING;
						TXT_AUTHCODEVAL.BorderStyle = System.Windows.Forms.BorderStyle.None;
						TXT_AUTHCODEVAL.BackColor = this.panelAuth.BackColor;

						contextMenuText = resourceHandler.GetString(CLicenseConstants.LIC_MENU_COPY);
						// Only the copy entry gets text; cut, paste and delete are then removed,
						// leaving copy as the menu's editing action.
						TXT_AUTHCODEVAL.LoadMenuText( String.Empty, contextMenuText, String.Empty, String.Empty, String.Empty);

						TXT_AUTHCODEVAL.ContextMenuStrip.Items.Remove(TXT_AUTHCODEVAL.MenuCut);
						TXT_AUTHCODEVAL.ContextMenuStrip.Items.Remove(TXT_AUTHCODEVAL.MenuPaste);
						TXT_AUTHCODEVAL.ContextMenuStrip.Items.Remove(TXT_AUTHCODEVAL.MenuDelete);

						// This uses the same remove-then-add pattern as the button clicks.
						TXT_AUTHCODEVAL.ContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
						TXT_AUTHCODEVAL.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);

						break;

					case CLicenseConstants.CONTROL_LABEL:
						control.TabStop = false;
						control.Text = resourceHandler.GetString(control.Name);
						break;
				}
			}
		}

		/// <summary>
		/// Returns true when ValidateFeature does not throw. On a CCustomException, its ErrorID and
		/// the localized texts fill the labels and the method returns false. Any other exception
		/// without an error ID is wrapped as error 3459; one that has an error ID is rethrown.
		/// </summary>
		public bool VerifyLicense(int featureID)
		{
			try
			{
				licenseMan.ValidateFeature(featureID);

				return true;
			}
			catch (CCustomException ex)
			{
				switch (ex.ErrorID) 
				{
					// This case and 3290 hide the generate button, while the default case leaves
					// it available.
					case 3368u:
						LBL_ERROR_NUMBER.Text = 3368u.ToString(CultureInfo.InvariantCulture);

						LBL_ERROR_MESSAGE.Text = resourceHandler.GetString(CLicenseConstants.LIC_LM_BADSYSDATE);

						LBL_INSTRUCTION_MESSAGE.Text = resourceHandler.GetString(CLicenseConstants.LIC_LM_BADSYSDATE_INFO);

						DisableAuthButton();
						break;

					case 3290u:
						LBL_ERROR_NUMBER.Text = ex.ErrorID.ToString(CultureInfo.InvariantCulture);
						
						LBL_ERROR_MESSAGE.Text = resourceHandler.GetString(CLicenseConstants.LIC_LONGGONE);
						
						String instructionLongGone = resourceHandler.GetString(CLicenseConstants.LIC_LONGGONE_INFO);

						String contactMessage = resourceHandler.GetString(CLicenseConstants.LIC_CONTACT);
						// %1 in the instruction text is replaced by the contact text, so "Please
						// %1." with contact "call support" becomes "Please call support.".
						instructionLongGone = instructionLongGone.Replace(CLicenseConstants.MODULUS_ONE, contactMessage);

						LBL_INSTRUCTION_MESSAGE.Text = instructionLongGone;

						DisableAuthButton();
						break;

					default:
						LBL_ERROR_NUMBER.Text = ex.ErrorID.ToString(CultureInfo.InvariantCulture);
						
						LBL_ERROR_MESSAGE.Text = resourceHandler.GetString(CLicenseConstants.LIC_INVALID_GENERAL);
						
						String instructionInvalid = resourceHandler.GetString(CLicenseConstants.LIC_INVALID_GENERAL_INFO);

						String contactMessageInvalid = resourceHandler.GetString(CLicenseConstants.LIC_CONTACT);
						instructionInvalid = instructionInvalid.Replace(CLicenseConstants.MODULUS_ONE, contactMessageInvalid);
						
						LBL_INSTRUCTION_MESSAGE.Text = instructionInvalid;
						break; 

				}
				return false;
			}
			catch(Exception ex)
			{
				if(!CCustomException.CheckErrorIDExsists(ex))
				{
					// We can never be sure the complying app won't blow up. so catch
					// everything somewhere.
					ex.Source = ex.Source + CLicenseConstants.PIPE + CLicenseConstants.SPACE + ex.Message;
					
					// The Source is first extended with the message, so "app" and "Bad value" give
					// "app| Bad value". That string becomes both the new exception's source and
					// the prefix of its trace.
					throw new CCustomException(
						3459u,
						ex.Source,
						"VerifyLicense",
						ex.Source + ex.StackTrace);
				}
				else
				{
					CCustomException.Rethrow(ex);
				}
			}

			// The compiler treats Rethrow as an ordinary call, so this return is required for
			// every path to return a value.
			return false;
		}

		private void DisableAuthButton()
		{
			// Disable Auth Dialog
			this.BTN_GENERATEAUTHCODE.Hide();
			// Centers the exit button in its parent: with the 430-pixel panel and the 80-pixel
			// button, x becomes 215 - 40 = 175.
			this.BTN_LICENSEEXIT.Location = new System.Drawing.Point(this.BTN_LICENSEEXIT.Parent.Width /2 - this.BTN_LICENSEEXIT.Width / 2, this.BTN_LICENSEEXIT.Location.Y);
		}
		
		/// <summary>
		/// Showing adds the panel height only if the panel was hidden, but hiding always subtracts
		/// it, so the constructors are the only callers that hide it.
		/// </summary>
		private void ShowHideAuthPanel(int showOrHide)
		{
			if(showOrHide == SHOW_PANE)
			{
				if(!panelAuth.Visible)
				{
					this.panelAuth.Show();
					this.Height += this.panelAuth.Height;
				}
			}
			else
			{
				this.panelAuth.Hide();
				this.Height -= this.panelAuth.Height;
			}
		}
		
        /// <summary>
        /// Asks the manager for an authorization code and shows it in the code panel. The generate
        /// button is then disabled, so the code is generated once per dialog.
        /// </summary>
        public void Generate() 
		{
			try
			{
				// This is what is returned in the CLicenseManager constructor,
				// not really interested in this version and what not.
				int[] featuresToUnlockInfo = new int[1];
				String myAuth = null;
				// GetAuthCode fills both ref arguments, but only the string is used here.
				licenseMan.GetAuthCode(ref myAuth, ref featuresToUnlockInfo[0]);

				this.TXT_AUTHCODEVAL.Clear();
				this.TXT_AUTHCODEVAL.Text = myAuth;

				// Show Auth code panel
				ShowHideAuthPanel(SHOW_PANE);

				this.BTN_GENERATEAUTHCODE.Enabled=false;
		
			}
			catch(CCustomException ce)
			{
				throw ce;
			}
			catch(Exception ex)
			{
				if (CCustomException.CheckErrorIDExsists(ex) == false)
				{
					// This tags Source with 3457 in the same way as the constructors, then
					// rethrows.
					ex.Source = 3457u.ToString() + CLicenseConstants.PIPE + ex.Source;
				}
				throw ex;
			}

		}           
		/// <summary>
		/// Puts the code text on the clipboard as Unicode text.
		/// </summary>
		public void Copy() 
		{
			try
			{
				if (TXT_AUTHCODEVAL != null)
				{
					DataObject data = new DataObject();
				
					data.SetData(DataFormats.UnicodeText, TXT_AUTHCODEVAL.Text);
					Clipboard.SetDataObject(data);
				}
			
			}
			catch(Exception ex)
			{
				// Every failure here is tagged with 3458, without checking for an existing error
				// ID.
				ex.Source = 3458u.ToString() + CLicenseConstants.PIPE + ex.Source;
				CCustomException.Rethrow(ex);
			}

		}

		/// <summary>
		/// Selecting all the text before the menu opens makes Copy take the whole code.
		/// </summary>
		private void ContextMenuStrip_Opening(object sender, System.EventArgs e)
		{
			// Copy
			if (TXT_AUTHCODEVAL.MenuCopy != null)
			{
				TXT_AUTHCODEVAL.SelectAll();
				TXT_AUTHCODEVAL.MenuCopy.Enabled = true;
			}
		}

		private void ControlClicked(object sender, System.EventArgs e)
		{
			// Only buttons are wired to this handler, so the cast holds; button names that match
			// no case are ignored.
			Button button = (Button)sender;
			switch(button.Name) 
			{
				case CLicenseConstants.EXIT_BUTTON:
					this.Close();
					break;

				case CLicenseConstants.GENERATE_BUTTON:
					Generate();
					break;
				
				case CLicenseConstants.COPY_BUTTON:
					Copy();
					break;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// mterminate runs only when a manager was created, matching the minitialize call made
			// just before it.
			if (licenseMan != null)
			{
				CLicenseManager.mterminate();
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLicenseDialog));
            this.panelAuth = new System.Windows.Forms.Panel();
            this.TXT_AUTHCODEVAL = new CustomTextBox.CCustomTextBox();
            this.BTN_LICENSECOPY = new System.Windows.Forms.Button();
            this.LBL_AUTHCODE = new System.Windows.Forms.Label();
            this.LBL_INSTRUCTION_MESSAGE = new System.Windows.Forms.Label();
            this.BTN_GENERATEAUTHCODE = new System.Windows.Forms.Button();
            this.BTN_LICENSEEXIT = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.LBL_ERROR_NUMBER = new System.Windows.Forms.Label();
            this.LBL_ERROR_MESSAGE = new System.Windows.Forms.Label();
            this.panelAuth.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAuth
            // 
            this.panelAuth.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelAuth.Controls.Add(this.TXT_AUTHCODEVAL);
            this.panelAuth.Controls.Add(this.BTN_LICENSECOPY);
            this.panelAuth.Controls.Add(this.LBL_AUTHCODE);
            this.panelAuth.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAuth.Location = new System.Drawing.Point(0, 224);
            this.panelAuth.Name = "panelAuth";
            this.panelAuth.Size = new System.Drawing.Size(430, 65);
            this.panelAuth.TabIndex = 2;
            // 
            // TXT_AUTHCODEVAL
            // 
            this.TXT_AUTHCODEVAL.Alias = "";
            this.TXT_AUTHCODEVAL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT_AUTHCODEVAL.DetectUrls = false;
            this.TXT_AUTHCODEVAL.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TXT_AUTHCODEVAL.FontColor = false;
            this.TXT_AUTHCODEVAL.HiddenEnabled = false;
            this.TXT_AUTHCODEVAL.HiddenSymbol = "";
            this.TXT_AUTHCODEVAL.HiddenValue = "";
            this.TXT_AUTHCODEVAL.IsGridColumnFixed = false;
            this.TXT_AUTHCODEVAL.IsRangePerChar = false;
            this.TXT_AUTHCODEVAL.IsValidChars = true;
            this.TXT_AUTHCODEVAL.Location = new System.Drawing.Point(168, 23);
            this.TXT_AUTHCODEVAL.Maximum = ((long)(0));
            this.TXT_AUTHCODEVAL.MenuSeparator1 = null;
            this.TXT_AUTHCODEVAL.MenuUndo = null;
            this.TXT_AUTHCODEVAL.Minimum = ((long)(0));
            this.TXT_AUTHCODEVAL.Multiline = false;
            this.TXT_AUTHCODEVAL.Name = "TXT_AUTHCODEVAL";
            this.TXT_AUTHCODEVAL.PasswordChar = '\0';
            this.TXT_AUTHCODEVAL.ResourceId = "";
            this.TXT_AUTHCODEVAL.RestrictedChars = "0123456789";
            this.TXT_AUTHCODEVAL.Size = new System.Drawing.Size(96, 28);
            this.TXT_AUTHCODEVAL.StandardValue = "0";
            this.TXT_AUTHCODEVAL.TabIndex = 4;
            this.TXT_AUTHCODEVAL.Text = "0";
            this.TXT_AUTHCODEVAL.TextModified = true;
            this.TXT_AUTHCODEVAL.XmlRange = null;
            // 
            // BTN_LICENSECOPY
            // 
            this.BTN_LICENSECOPY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BTN_LICENSECOPY.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BTN_LICENSECOPY.Location = new System.Drawing.Point(272, 18);
            this.BTN_LICENSECOPY.Name = "BTN_LICENSECOPY";
            this.BTN_LICENSECOPY.Size = new System.Drawing.Size(128, 28);
            this.BTN_LICENSECOPY.TabIndex = 2;
            this.BTN_LICENSECOPY.Text = "Copy Me";
            this.BTN_LICENSECOPY.UseVisualStyleBackColor = false;
            // 
            // LBL_AUTHCODE
            // 
            this.LBL_AUTHCODE.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LBL_AUTHCODE.Location = new System.Drawing.Point(40, 18);
            this.LBL_AUTHCODE.Name = "LBL_AUTHCODE";
            this.LBL_AUTHCODE.Size = new System.Drawing.Size(120, 28);
            this.LBL_AUTHCODE.TabIndex = 1;
            this.LBL_AUTHCODE.Text = "Auth";
            this.LBL_AUTHCODE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LBL_INSTRUCTION_MESSAGE
            // 
            this.LBL_INSTRUCTION_MESSAGE.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LBL_INSTRUCTION_MESSAGE.BackColor = System.Drawing.Color.FloralWhite;
            this.LBL_INSTRUCTION_MESSAGE.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LBL_INSTRUCTION_MESSAGE.Location = new System.Drawing.Point(43, 37);
            this.LBL_INSTRUCTION_MESSAGE.Name = "LBL_INSTRUCTION_MESSAGE";
            this.LBL_INSTRUCTION_MESSAGE.Size = new System.Drawing.Size(384, 83);
            this.LBL_INSTRUCTION_MESSAGE.TabIndex = 3;
            this.LBL_INSTRUCTION_MESSAGE.Text = "This is what you should do";
            // 
            // BTN_GENERATEAUTHCODE
            // 
            this.BTN_GENERATEAUTHCODE.BackColor = System.Drawing.SystemColors.Control;
            this.BTN_GENERATEAUTHCODE.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BTN_GENERATEAUTHCODE.Location = new System.Drawing.Point(127, 169);
            this.BTN_GENERATEAUTHCODE.Name = "BTN_GENERATEAUTHCODE";
            this.BTN_GENERATEAUTHCODE.Size = new System.Drawing.Size(80, 37);
            this.BTN_GENERATEAUTHCODE.TabIndex = 0;
            this.BTN_GENERATEAUTHCODE.Text = "Gen";
            this.BTN_GENERATEAUTHCODE.UseVisualStyleBackColor = false;
            // 
            // BTN_LICENSEEXIT
            // 
            this.BTN_LICENSEEXIT.BackColor = System.Drawing.SystemColors.Control;
            this.BTN_LICENSEEXIT.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BTN_LICENSEEXIT.Location = new System.Drawing.Point(215, 169);
            this.BTN_LICENSEEXIT.Name = "BTN_LICENSEEXIT";
            this.BTN_LICENSEEXIT.Size = new System.Drawing.Size(80, 37);
            this.BTN_LICENSEEXIT.TabIndex = 1;
            this.BTN_LICENSEEXIT.Text = "Ex";
            this.BTN_LICENSEEXIT.UseVisualStyleBackColor = false;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FloralWhite;
            this.panelButtons.Controls.Add(this.LBL_ERROR_NUMBER);
            this.panelButtons.Controls.Add(this.LBL_ERROR_MESSAGE);
            this.panelButtons.Controls.Add(this.BTN_GENERATEAUTHCODE);
            this.panelButtons.Controls.Add(this.BTN_LICENSEEXIT);
            this.panelButtons.Controls.Add(this.LBL_INSTRUCTION_MESSAGE);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(430, 224);
            this.panelButtons.TabIndex = 6;
            // 
            // LBL_ERROR_NUMBER
            // 
            this.LBL_ERROR_NUMBER.BackColor = System.Drawing.Color.FloralWhite;
            this.LBL_ERROR_NUMBER.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LBL_ERROR_NUMBER.Location = new System.Drawing.Point(0, 9);
            this.LBL_ERROR_NUMBER.Name = "LBL_ERROR_NUMBER";
            this.LBL_ERROR_NUMBER.Size = new System.Drawing.Size(40, 28);
            this.LBL_ERROR_NUMBER.TabIndex = 7;
            this.LBL_ERROR_NUMBER.Text = "Err No.";
            this.LBL_ERROR_NUMBER.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LBL_ERROR_MESSAGE
            // 
            this.LBL_ERROR_MESSAGE.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LBL_ERROR_MESSAGE.BackColor = System.Drawing.Color.FloralWhite;
            this.LBL_ERROR_MESSAGE.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LBL_ERROR_MESSAGE.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LBL_ERROR_MESSAGE.Location = new System.Drawing.Point(43, 9);
            this.LBL_ERROR_MESSAGE.Name = "LBL_ERROR_MESSAGE";
            this.LBL_ERROR_MESSAGE.Size = new System.Drawing.Size(384, 28);
            this.LBL_ERROR_MESSAGE.TabIndex = 6;
            this.LBL_ERROR_MESSAGE.Text = "This is the error message.";
            this.LBL_ERROR_MESSAGE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CLicenseDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(430, 289);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelAuth);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CLicenseDialog";
            this.Text = "Title bar text";
            this.panelAuth.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
