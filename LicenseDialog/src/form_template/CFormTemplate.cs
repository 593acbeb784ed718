using System.Windows.Forms;

namespace form_template
{
	/// <summary>
	/// The base form of the company's dialogs.
	/// </summary>
	public class CFormTemplate : Form
	{
	}
}
