/*
 * Drives CLicenseDialog with a fresh temporary licence folder for each test and the dialog's own
 * resource strings. Since CLicenseManager.ValidateFeature always refuses, the tests check which
 * error number, message and instruction the dialog shows for each folder state. They also check
 * that an auth code is generated and copied, and how bad input and the exit button behave.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using custom_exception;
using CustomTextBox;
using licensing;
using resource_handler;
using Xunit;

namespace Security.Tests
{
	public class LicenseDialogTests : IDisposable
	{
		/// <summary>
		/// The base name must match the resource embedded in the dialog's assembly for GetString to
		/// find the texts.
		/// </summary>
		private static readonly ResourceManager Strings = new ResourceManager("licensing.LicenseStrings", typeof(CLicenseDialog).Assembly);

		private readonly CResourceHandler handler = new CResourceHandler(Strings);
		private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		// The dialog takes the parent of the path that it is given: a folder is given with its separator.
		private string LicensePath
		{
			get { return folder + Path.DirectorySeparatorChar; }
		}

		private CLicenseDialog Open(string feature)
		{
			CLicenseDialog dialog = new CLicenseDialog(handler, feature, "1.0", LicensePath);
			dialog.Show();
			return dialog;
		}

		private static Control Find(Form dialog, string name)
		{
			return dialog.Controls.Find(name, true)[0];
		}

		private void WriteLicense(string feature, string expiry)
		{
			// One FEATURE line with the expiry as its fifth word, in the d-MMM-yyyy form that
			// HasExpired parses.
			File.WriteAllText(Path.Combine(folder, "product.lic"), "FEATURE " + feature + " vendor 1.0 " + expiry + " uncounted\n");
		}

		[Fact]
		public void OpensForOneFeatureOrAList()
		{
			// Only featB's licence has expired, so entry 1 gets LM_LONGGONE 3290 and entry 0 the
			// general 3291.
			WriteLicense("featB", "01-jan-2020");
			using (CLicenseDialog one = new CLicenseDialog(handler, "featA", "1.0", LicensePath))
			using (CLicenseDialog list = new CLicenseDialog(handler, new ArrayList { "featA", "featB" }, "1.0", LicensePath))
			{
				Assert.Equal(Strings.GetString("LICENSE_DIALOG"), one.Text);
				Assert.Equal(Strings.GetString("BTN_GENERATEAUTHCODE"), Find(one, "BTN_GENERATEAUTHCODE").Text);
				Assert.False(list.VerifyLicense(1));
				Assert.Equal("3290", Find(list, "LBL_ERROR_NUMBER").Text);
				Assert.False(list.VerifyLicense(0));
				Assert.Equal("3291", Find(list, "LBL_ERROR_NUMBER").Text);
			}
		}

		/// <summary>
		/// A write time one day ahead gives 3368 before any expiry is read. A past expiry gives
		/// 3290, and otherwise 3291, the only case where the generate button shows.
		/// </summary>
		[Theory]
		[InlineData("01-jan-2999", 1, "3368", "LIC_LM_BADSYSDATE", false)]
		[InlineData("01-jan-2020", 0, "3290", "LIC_LONGGONE", false)]
		[InlineData("01-jan-2999", 0, "3291", "LIC_INVALID_GENERAL", true)]
		public void VerifyLicenseShowsTheRefusal(string expiry, int daysAhead, string errorNumber, string message, bool canGenerate)
		{
			WriteLicense("featA", expiry);
			// The write time is set after writing, because writing the file sets it to now.
			File.SetLastWriteTime(Path.Combine(folder, "product.lic"), DateTime.Now.AddDays(daysAhead));
			using (CLicenseDialog dialog = Open("featA"))
			{
				Assert.False(dialog.VerifyLicense(0));
				Assert.Equal(errorNumber, Find(dialog, "LBL_ERROR_NUMBER").Text);
				Assert.Equal(Strings.GetString(message), Find(dialog, "LBL_ERROR_MESSAGE").Text);
				// The instruction resource holds %1, which the dialog is expected to fill with the
				// contact text.
				string instruction = Strings.GetString(message + "_INFO").Replace("%1", Strings.GetString("LIC_CONTACT"));
				Assert.Equal(instruction, Find(dialog, "LBL_INSTRUCTION_MESSAGE").Text);
				Assert.Equal(canGenerate, Find(dialog, "BTN_GENERATEAUTHCODE").Visible);
			}
		}

		[Fact]
		public void GenerateShowsTheAuthCode()
		{
			using (CLicenseDialog dialog = Open("featA"))
			{
				Button generate = (Button)Find(dialog, "BTN_GENERATEAUTHCODE");
				generate.PerformClick();
				Assert.Matches("^[0-9]+$", Find(dialog, "TXT_AUTHCODEVAL").Text);
				Assert.True(Find(dialog, "panelAuth").Visible);
				Assert.False(generate.Enabled);
			}
		}

		[Fact]
		public void CopyPutsTheAuthCodeOnTheClipboard()
		{
			using (CLicenseDialog dialog = Open("featA"))
			{
				dialog.Generate();
				CCustomTextBox code = (CCustomTextBox)Find(dialog, "TXT_AUTHCODEVAL");
				((Button)Find(dialog, "BTN_LICENSECOPY")).PerformClick();
				Assert.Equal(code.Text, Clipboard.GetText());

				// The clipboard is cleared so the second check proves that the context menu's
				// Copy, the only item the dialog loads, fills it again.
				Clipboard.Clear();
				Assert.Equal(new[] { Strings.GetString("LIC_MENU_COPY") }, code.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
				code.ContextMenuStrip.Show(code, 0, 0);
				code.MenuCopy.PerformClick();
				Assert.Equal(code.Text, Clipboard.GetText());
			}
		}

		[Fact]
		public void BadInputThrows3454()
		{
			// A missing folder, an empty version and a null handler each give 3454.
			Assert.Equal(3454u, Assert.Throws<CCustomException>(() => new CLicenseDialog(handler, "featA", "1.0", Path.Combine(folder, "missing"))).ErrorID);
			Assert.Equal(3454u, Assert.Throws<CCustomException>(() => new CLicenseDialog(handler, new ArrayList { "featA" }, "", LicensePath)).ErrorID);
			Assert.Equal(3454u, Assert.Throws<CCustomException>(() => new CLicenseDialog(null, "featA", "1.0", LicensePath)).ErrorID);
		}

		[Fact]
		public void ExitClosesTheDialog()
		{
			// No using here: the exit button is expected to dispose the dialog itself.
			CLicenseDialog dialog = Open("featA");
			((Button)Find(dialog, "BTN_LICENSEEXIT")).PerformClick();
			Assert.True(dialog.IsDisposed);
		}
	}
}
