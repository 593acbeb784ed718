using System;
using System.Windows.Forms;

namespace CustomTextBox
{
	/// <summary>
	/// The company's text box: a TextBox with the designer's settings and a context menu
	/// of Undo, Cut, Copy, Paste and Delete whose texts the owner loads.
	/// </summary>
	public class CCustomTextBox : TextBox
	{
		public enum valueTypes
		{
			VALUE_TYPE_STRING
		}

		/// <summary>
		/// Only MenuCopy gets a click handler. Owners may set any Menu property to null to leave
		/// that item out.
		/// </summary>
		public CCustomTextBox()
		{
			MenuUndo = new ToolStripMenuItem();
			MenuSeparator1 = new ToolStripSeparator();
			MenuCut = new ToolStripMenuItem();
			MenuCopy = new ToolStripMenuItem();
			MenuPaste = new ToolStripMenuItem();
			MenuDelete = new ToolStripMenuItem();
			MenuCopy.Click += new EventHandler(MenuCopy_Click);
			ContextMenuStrip = new ContextMenuStrip();
		}

		public string Alias { get; set; }
		public bool DetectUrls { get; set; }
		public bool FontColor { get; set; }
		public bool HiddenEnabled { get; set; }
		public string HiddenSymbol { get; set; }
		public string HiddenValue { get; set; }
		public bool IsGridColumnFixed { get; set; }
		public bool IsRangePerChar { get; set; }
		public bool IsValidChars { get; set; }
		public long Maximum { get; set; }
		public long Minimum { get; set; }
		public string ResourceId { get; set; }
		public string RestrictedChars { get; set; }
		public string StandardValue { get; set; }
		public bool TextModified { get; set; }
		public string XmlRange { get; set; }
		public valueTypes ValueType { get; set; }

		public ToolStripMenuItem MenuUndo { get; set; }
		public ToolStripSeparator MenuSeparator1 { get; set; }
		public ToolStripMenuItem MenuCut { get; set; }
		public ToolStripMenuItem MenuCopy { get; set; }
		public ToolStripMenuItem MenuPaste { get; set; }
		public ToolStripMenuItem MenuDelete { get; set; }

		/// <summary>
		/// Puts the texts on the menu items and the items that are set into the context menu.
		/// </summary>
		public void LoadMenuText(string cut, string copy, string paste, string delete, string undo)
		{
			// items and texts pair by index, and the separator gets null text.
			ToolStripItem[] items = { MenuUndo, MenuSeparator1, MenuCut, MenuCopy, MenuPaste, MenuDelete };
			string[] texts = { undo, null, cut, copy, paste, delete };

			// Clearing first keeps repeated calls from adding items twice.
			ContextMenuStrip.Items.Clear();
			for (int i = 0; i < items.Length; i++)
			{
				// Null items are skipped, so a null Menu property never enters the menu.
				if (items[i] != null)
				{
					items[i].Text = texts[i];
					ContextMenuStrip.Items.Add(items[i]);
				}
			}
		}

		private void MenuCopy_Click(object sender, EventArgs e)
		{
			Copy();
		}
	}
}
