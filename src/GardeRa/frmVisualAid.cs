/*
 * A resizable window that shows one visual aid, either as a zoomed picture or as read-only RTF
 * text, with a wrapping description caption below it. Its size and position come from the aid's
 * formRect and are written back on resize and when the user closes it. Layout is handled by hand:
 * the first Layout event records a baseline, and every later one shifts and stretches the controls
 * by the change in form size. The caption is kept between a top limit and its original bottom
 * margin. Minimizing hands the aid to the manager as a button and closes the window.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// Summary description for frmVisualAid.
	/// </summary>
	public partial class frmVisualAid : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picAid;
		private System.Windows.Forms.RichTextBox richAid;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnEdit;
		/// <summary>
		/// True until the first Layout event, which records the baseline sizes instead of moving
		/// controls.
		/// </summary>
		private bool first;
		/// <summary>
		/// Form size at the last handled layout; each later layout works from the difference to
		/// these values.
		/// </summary>
		private int oldWidth, oldHeight;
		/// <summary>
		/// Gap between the caption's bottom and the form's bottom at the first layout, kept
		/// afterwards as the smallest margin below the caption.
		/// </summary>
		private int maxDescriptionBottom;
		private CVisualAidFormMgr visualAidFormMgrRef;
		private CCampaign currentCampaignRef;
		public CVisualAid visualAidRef;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmVisualAid(CVisualAid p_visualAid, CCampaign p_currentCampaign, CVisualAidFormMgr p_visualAidFormMgr)
		{
			first = true;
			oldWidth = Width;
			oldHeight = Height;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The designed size becomes the minimum, and a saved size smaller than it is ignored
			// on each axis separately; the saved position is always applied.
			MinimumSize = this.Size;
			if (p_visualAid.formRect.Width >= MinimumSize.Width)
				Width = p_visualAid.formRect.Width;
			if (p_visualAid.formRect.Height >= MinimumSize.Height)
				Height = p_visualAid.formRect.Height;
			Top = p_visualAid.formRect.Y;
			Left = p_visualAid.formRect.X;
			currentCampaignRef = p_currentCampaign;
			visualAidRef = p_visualAid;
			visualAidFormMgrRef = p_visualAidFormMgr;
			// Called last because it reads visualAidRef.
			ApplyChanges();
		}

		public frmVisualAid()
		{
			first = true;
			oldWidth = Width;
			oldHeight = Height;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Leaves all references null and skips ApplyChanges, so no aid is shown.
			MinimumSize = Size;
			visualAidRef = null;
			visualAidFormMgrRef = null;
			currentCampaignRef = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picAid = new System.Windows.Forms.PictureBox();
			this.richAid = new System.Windows.Forms.RichTextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picAid)).BeginInit();
			this.SuspendLayout();
			// 
			// picAid
			// 
			this.picAid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picAid.Location = new System.Drawing.Point(1, 3);
			this.picAid.Name = "picAid";
			this.picAid.Size = new System.Drawing.Size(282, 161);
			this.picAid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picAid.TabIndex = 0;
			this.picAid.TabStop = false;
			// 
			// richAid
			// 
			this.richAid.BackColor = System.Drawing.Color.White;
			this.richAid.Location = new System.Drawing.Point(1, 3);
			this.richAid.MaxLength = 4000;
			this.richAid.Name = "richAid";
			this.richAid.ReadOnly = true;
			this.richAid.Size = new System.Drawing.Size(282, 161);
			this.richAid.TabIndex = 1;
			this.richAid.Text = "";
			this.richAid.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richAid_LinkClicked);
			this.richAid.MouseEnter += new System.EventHandler(this.richAid_MouseEnter);
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(1, 167);
			this.lblDescription.MaximumSize = new System.Drawing.Size(285, 0);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(282, 26);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "This is just a test description.  An actual description will be set up by the GM w" +
				"hen they set up a visual aid.";
			this.lblDescription.Click += new System.EventHandler(this.lblDescription_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(208, 141);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 3;
			this.btnEdit.Text = "Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Visible = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// frmVisualAid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(285, 197);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.richAid);
			this.Controls.Add(this.picAid);
			this.MaximizeBox = false;
			this.Name = "frmVisualAid";
			this.Text = "Visual Aid: ??";
			this.Load += new System.EventHandler(this.frmVisualAid_Load);
			this.ResizeBegin += new System.EventHandler(this.frmVisualAid_ResizeBegin);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.frmVisualAid_Layout);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVisualAid_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVisualAid_FormClosing);
			this.Resize += new System.EventHandler(this.frmVisualAid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picAid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmVisualAid_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (first)
			{
				first = false;
				oldWidth = Width;
				oldHeight = Height;
				// For example, a form 240 high with the caption ending at 193 keeps 47 pixels
				// below the caption from now on.
				maxDescriptionBottom = Height - lblDescription.Bottom;
			}
			else
			{
				// Skipped while minimized, and the baseline is not updated then, so restoring
				// compares against the last normal size.
				if (WindowState != FormWindowState.Minimized)
				{
					SuspendLayout();

					// oldDescriptionHeight holds the caption's previous height, while oldHeight is the
					// form's height.
					int newYDescription, oldDescriptionHeight;
					oldDescriptionHeight = lblDescription.Height;
					picAid.Width = picAid.Width+(Width-oldWidth);
					richAid.Width = richAid.Width+(Width-oldWidth);
					Size desSize = lblDescription.MaximumSize;
					// Changing the caption's maximum width can change how its auto-sized text
					// wraps, and so its height, before the vertical steps below.
					desSize.Width = desSize.Width+(Width-oldWidth);
					lblDescription.MaximumSize = desSize;
					// The caption moves down by the form's height change and then up by any growth
					// from rewrapping; for example, a form 20 pixels taller whose caption grew
					// from 26 to 39 moves it down 7.
					newYDescription = lblDescription.Top+(Height-this.oldHeight);
					btnEdit.Left = btnEdit.Left+(Width-oldWidth);
					btnEdit.Top = btnEdit.Top+(Height-this.oldHeight);
					newYDescription-=(lblDescription.Height-oldDescriptionHeight);

					int maxBottom;
					int decHeight, decDescriptionBottom;

					//handle maximum
					maxBottom = newYDescription+lblDescription.Height;
					// If this would leave less than the first-recorded margin below the caption,
					// it is pulled up by the shortfall; lowering oldDescriptionHeight by the same
					// amount makes the picture and text shrink by it too.
					if (Height-maxBottom < maxDescriptionBottom)
					{
						decDescriptionBottom = maxDescriptionBottom-(Height-maxBottom);
						newYDescription-=decDescriptionBottom;
						oldDescriptionHeight-=decDescriptionBottom;
					}
					//handle minimum
					if (newYDescription < 100)
					{
						decHeight = 100-newYDescription;
						newYDescription = 100;
						oldDescriptionHeight+=decHeight;
					}

					lblDescription.Top = newYDescription;
					// Both views grow by the form's height change minus the caption's net growth,
					// so their bottoms follow the caption's top.
					picAid.Height = picAid.Height+(Height-this.oldHeight-
						(lblDescription.Height-oldDescriptionHeight));
					richAid.Height = richAid.Height+(Height-this.oldHeight-
						(lblDescription.Height-oldDescriptionHeight));

					ResumeLayout(true);
					// The baseline is updated only after the controls have moved, so the next
					// layout sees just the new change.
					oldWidth = Width;
					this.oldHeight = Height;
				}
			}
		}

		/// <summary>
		/// Shows the aid: its name in the title, its description, and its picture when it has a
		/// file, otherwise its RTF text.
		/// </summary>
		private void ApplyChanges()
		{
			Text = "Visual Aid: " + visualAidRef.name;
			lblDescription.Text = visualAidRef.description;
			if (visualAidRef.fileItemRef != null)
			{
				// Called each time the changes are applied, before image is read from the file
				// item.
				visualAidRef.fileItemRef.LoadItemImage();
				picAid.Image = visualAidRef.fileItemRef.image;
				picAid.Visible = true;
				richAid.Visible = false;
			}
			else
			{
				// Used when the aid has no file item; the picture box is hidden so only one view
				// shows.
				richAid.Rtf = visualAidRef.rtfText;
				richAid.Visible = true;
				picAid.Visible = false;
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{	//not used anymore
		}

		private void frmVisualAid_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{		}

		private void frmVisualAid_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Bounds and the manager's list are touched only when the user closes a form tied to
			// an aid.
			if (e.CloseReason == CloseReason.UserClosing && visualAidRef != null)
			{
				//if not minimized, then the app might be shutting down
				if (Height > 100)
				{
					visualAidRef.formRect.X = Left;
					visualAidRef.formRect.Y = Top;
					visualAidRef.formRect.Width = Width;
					visualAidRef.formRect.Height = Height;
				}
				// The manager is null for a form made with the parameterless constructor;
				// otherwise this form is removed from its visualAidForms list.
				if (visualAidFormMgrRef != null)
					visualAidFormMgrRef.visualAidForms.Remove(this);
			}
		}

		private void frmVisualAid_Load(object sender, System.EventArgs e)
		{}

		private void frmVisualAid_Resize(object sender, System.EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				// Minimizing turns the window into a button held by the manager and then closes
				// it.
				visualAidFormMgrRef.AddButtonToVisualAids(visualAidRef);
				Close();
			}
			else if (WindowState == FormWindowState.Normal &&
				visualAidRef != null)//			likely to be after a minimize
			{
				// Uses the same Height above 100 rule as frmVisualAid_FormClosed before storing
				// the bounds.
				if (Height > 100)
				{
					visualAidRef.formRect.X = Left;
					visualAidRef.formRect.Y = Top;
					visualAidRef.formRect.Width = Width;
					visualAidRef.formRect.Height = Height;
				}
			}
		}

		private void frmVisualAid_ResizeBegin(object sender, System.EventArgs e)
		{}

		private void richAid_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{	//from rtf text
			Uri linkUri;
			string linkText = e.LinkText == null ? "" : e.LinkText.Trim();
			if (linkText.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
				linkText = Uri.UriSchemeHttp + Uri.SchemeDelimiter + linkText;
			// Only absolute http, https, ftp and mailto URIs reach Process.Start; text that fails
			// to parse or uses another scheme is ignored.
			if (Uri.TryCreate(linkText, UriKind.Absolute, out linkUri) &&
				(linkUri.Scheme == Uri.UriSchemeHttp ||
				linkUri.Scheme == Uri.UriSchemeHttps ||
				linkUri.Scheme == Uri.UriSchemeFtp ||
				linkUri.Scheme == Uri.UriSchemeMailto))
				System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
		}

		private void richAid_MouseEnter(object sender, System.EventArgs e)
		{
			// Focusing on hover lets mouse wheel and keyboard input reach the text box without a
			// click.
			richAid.Focus();
		}

		private void lblDescription_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
