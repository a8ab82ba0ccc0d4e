using System;
using System.Windows.Forms;

namespace GardeRa
{
	static class Program
	{
		/// <summary>
		/// Runs the main window, from the working folder that holds campaigns/, portraits/ and
		/// textures/.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
