using System;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the settings. Apply has sent them to the players; on OK the 4e lighting rule
		/// follows its box, as on loading a campaign. Closed otherwise (Cancel or the close box),
		/// the old values come back.
		/// </summary>
		private void mnuSettings_Click(object sender, System.EventArgs e)
		{
			settingsDlg.SaveOldValues();
			if (settingsDlg.ShowDialog() == DialogResult.OK)
			{
				CMapLight.lighting4e = settingsDlg.chkLighting4e.Checked;
			}
			else
			{
				settingsDlg.RestoreOldValues();
			}
		}

		/// <summary>
		/// Shows the sound board; closing it only hides it.
		/// </summary>
		private void mnuSound_Click(object sender, System.EventArgs e)
		{
			soundDlg.Show();
		}
	}
}
