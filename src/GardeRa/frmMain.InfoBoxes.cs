using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The info box window, made once at the start. The main window does not own it, and
		/// closing it only hides it.
		/// </summary>
		private void CreateInfoBoxWindow()
		{
			infoBoxDlg = new frmInfoBox();
			infoBoxDlg.picMapRef = picMap;
			infoBoxDlg.chatFlashRef = chatFlash;
			infoBoxDlg.richOutRef = richChatOut;
			infoBoxDlg.playerListRef = playerList;
		}

		/// <summary>
		/// Points the window at the loaded map's info boxes and lists them.
		/// </summary>
		private void FillInfoBoxWindow()
		{
			infoBoxDlg.infoBoxListRef = mapInfo.infoboxes;
			infoBoxDlg.currentCampaignRef = currentCampaign;
			infoBoxDlg.ClearInfoBoxes();
			foreach (CMapInfoBox infoBox in mapInfo.infoboxes)
			{
				infoBoxDlg.AddInfoBox(infoBox);
			}
		}

		/// <summary>
		/// An info box is drawn as its name in a small label whose corner is at its place.
		/// </summary>
		private RectangleF InfoBoxRectangle(CMapInfoBox p_infoBox)
		{
			Size size = TextRenderer.MeasureText(p_infoBox.name, Font);
			return new RectangleF(MapToPicX(p_infoBox.x), MapToPicY(p_infoBox.y), size.Width, size.Height);
		}

		/// <summary>
		/// The topmost info box whose label holds the map point, or null.
		/// </summary>
		private CMapInfoBox FindInfoBoxAt(int p_x, int p_y)
		{
			for (int i = mapInfo.infoboxes.Count - 1; i >= 0; i--)
			{
				CMapInfoBox infoBox = (CMapInfoBox)mapInfo.infoboxes[i];
				if (InfoBoxRectangle(infoBox).Contains(MapToPicX(p_x), MapToPicY(p_y)))
				{
					return infoBox;
				}
			}
			return null;
		}

		private void DrawInfoBoxes(Graphics p_g)
		{
			foreach (CMapInfoBox infoBox in mapInfo.infoboxes)
			{
				Rectangle label = Rectangle.Round(InfoBoxRectangle(infoBox));
				p_g.FillRectangle(Brushes.LightYellow, label);
				p_g.DrawRectangle(Pens.DarkGoldenrod, label);
				TextRenderer.DrawText(p_g, infoBox.name, Font, label.Location, Color.Black);
			}
		}

		/// <summary>
		/// Opens the window with the box selected.
		/// </summary>
		private void ShowInfoBox(CMapInfoBox p_infoBox)
		{
			infoBoxDlg.SelectInfoBox(p_infoBox);
			infoBoxDlg.Show();
		}

		/// <summary>
		/// A new box, named by the user, at the clicked point.
		/// </summary>
		private unsafe void mnuPlaceInfo_Click(object sender, System.EventArgs e)
		{
			bool cancelled;
			string name = InputBox.GetInput("Name of the info box:", "Place Info Box", "", 32, &cancelled).Trim();

			if (cancelled || name == "")
			{
				return;
			}
			CMapInfoBox infoBox = new CMapInfoBox();
			infoBox.id = ++CMapInfoBox.nextInfoBoxID;
			infoBox.name = name;
			infoBox.x = contextMapX;
			infoBox.y = contextMapY;
			mapInfo.infoboxes.Add(infoBox);
			infoBoxDlg.AddInfoBox(infoBox);
			infoBoxDlg.Show();
			SendInfoBox(null, infoBox);
			TriggerMapRedraw(true);
		}

		private void mnuModifyInfo_Click(object sender, System.EventArgs e)
		{
			CMapInfoBox infoBox = mapInfo.FindInfoBox(contextInfoBoxID);

			if (infoBox != null)
			{
				ShowInfoBox(infoBox);
			}
		}

		private void mnuRemoveInfobox_Click(object sender, System.EventArgs e)
		{
			CMapInfoBox infoBox = mapInfo.FindInfoBox(contextInfoBoxID);

			if (infoBox != null)
			{
				mapInfo.infoboxes.Remove(infoBox);
				infoBoxDlg.RemoveInfoBox(infoBox);
				SendRemove(defMsgActions.eInfoBox, infoBox.id);
				TriggerMapRedraw(true);
			}
		}
	}
}
