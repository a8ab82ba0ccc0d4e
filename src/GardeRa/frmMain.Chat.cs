using System;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// A local line in the main chat box; "* [b]" lines are bold.
		/// </summary>
		public void AddToMainChat(string p_text)
		{
			Tools.AddToChatControl(richChatOut, p_text);
		}
	}
}
