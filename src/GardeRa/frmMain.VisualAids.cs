using System;
using System.IO;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks a name and an image: the image is registered and written into the campaign's
		/// archive, and the aid joins the campaign and the tree.
		/// </summary>
		private unsafe void mnuNewVisualAid_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			string name = InputBox.GetInput("Name of the visual aid:", "New Visual Aid", "", 32, &cancelled).Trim();
			OpenFileDialog dialog = new OpenFileDialog();
			CVisualAid aid = new CVisualAid();

			if (cancelled || name == "")
			{
				return;
			}
			dialog.Filter = "Images (*.png;*.jpg;*.gif;*.bmp)|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
			dialog.InitialDirectory = Directory.GetCurrentDirectory();
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Ids start at 1: the tree takes a node whose Tag is 0 for a folder.
			aid.id = ++CVisualAid.nextVisualAidID;
			aid.name = name;
			aid.folder = "";
			aid.fileItemRef = fileRegistry.InsertFileItem(Path.GetFileName(dialog.FileName), (int)new FileInfo(dialog.FileName).Length, Convert.ToString(File.GetLastWriteTime(dialog.FileName)), defFileType.eVisualAid, currentCampaign.name);
			// A file already registered is already in the archive.
			if (aid.fileItemRef.archiveIndex < 0)
			{
				aid.fileItemRef.WriteToArchive(currentCampaign.name, dialog.FileName);
			}
			currentCampaign.visualAids.Add(aid);
			visualAidFormMgr.AddVisualToTreeList(aid, true);
		}

		/// <summary>
		/// The aid of the selected node; null for a folder or no selection.
		/// </summary>
		private CVisualAid SelectedVisualAid()
		{
			return treeVisualAids.SelectedNode == null ? null : currentCampaign.FindVisualAid(Convert.ToInt32(treeVisualAids.SelectedNode.Tag));
		}

		private void mnuRemoveVisualAid_Click(object sender, System.EventArgs e)
		{
			CVisualAid aid = SelectedVisualAid();

			if (aid != null)
			{
				visualAidFormMgr.RemoveVisualFromTreeList(aid);
				currentCampaign.visualAids.Remove(aid);
			}
		}

		/// <summary>
		/// Shows the aid in its own window; minimizing the window leaves a button on the map.
		/// </summary>
		private void OpenVisualAid(CVisualAid p_aid)
		{
			frmVisualAid form = new frmVisualAid(p_aid, currentCampaign, visualAidFormMgr);

			visualAidFormMgr.visualAidForms.Add(form);
			form.Show();
		}

		private void btnOpenVisual_Click(object sender, System.EventArgs e)
		{
			CVisualAid aid = SelectedVisualAid();

			if (aid != null)
			{
				OpenVisualAid(aid);
			}
		}

		private void treeVisualAids_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			CVisualAid aid = currentCampaign.FindVisualAid(Convert.ToInt32(e.Node.Tag));

			if (aid != null)
			{
				OpenVisualAid(aid);
			}
		}

		/// <summary>
		/// A minimized aid's button: it goes, and the aid in its Tag opens again.
		/// </summary>
		private void VisualAidButton_Click(object sender, System.EventArgs e)
		{
			visualAidFormMgr.RemoveButtonFromVisualAids((Button)sender);
			OpenVisualAid((CVisualAid)((Button)sender).Tag);
		}
	}
}
