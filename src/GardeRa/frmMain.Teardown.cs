using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the window's teardown: empties the sheet list, then releases the player list, the
		/// kept forms and components.
		/// </summary>
		private void DisposeFormsAndComponents()
		{
			//
			// Clean up all open forms, because CLR doesn't do
			// it automatically (contrary to Microsoft's claims).
			//
			this.characters.Clear();
			// Null checks keep teardown from throwing when these were never created.
			if ( this.playerList != null )
			{
				this.playerList.Dispose ( );
			}
			if ( this.infoBoxDlg != null )
			{
				this.infoBoxDlg.Dispose ( );
			}
			// The forms the window keeps, made together in frmMain_Load.
			if ( this.settingsDlg != null )
			{
				this.settingsDlg.Dispose ( );
				this.soundDlg.Dispose ( );
				this.editMacroDlg.Dispose ( );
				this.combatDlg.Dispose ( );
			}
			if ( this.components != null )
			{
				this.components.Dispose ( );
			}
		}
	}
}
