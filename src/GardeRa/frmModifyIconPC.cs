using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// The type of frmMain.iconPCDlg; nothing else asks more of it.
	/// </summary>
	public class frmModifyIconPC : Form
	{
	}
}
