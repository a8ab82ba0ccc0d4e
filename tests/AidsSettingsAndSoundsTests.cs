/*
 * Drives the main window through its menus to check visual aids, campaign settings and sounds.
 * Each test starts with a fresh campaign named Keep and then checks the files it writes under
 * campaigns/Keep. Modal dialogs are answered by handler callbacks passed to Click or Dialogs.Run.
 * Minimize goes through Xlib directly, because the manager's minimize button only appears once the
 * window system reports the form as hidden.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class AidsSettingsAndSoundsTests : MainWindow
{
    /// <summary>
    /// Runs before every test, answering the name prompt so that later assertions can rely on the
    /// campaigns/Keep paths.
    /// </summary>
    public AidsSettingsAndSoundsTests()
    {
        Click("mnuNewCampaign", Dialogs.Input("Keep"));
    }

    /// <summary>
    /// These Xlib entry points are used only by Minimize.
    /// </summary>
    [DllImport("libX11")]
    static extern IntPtr XOpenDisplay(IntPtr p_name);

    [DllImport("libX11")]
    static extern int XCloseDisplay(IntPtr p_display);

    [DllImport("libX11")]
    static extern IntPtr XInternAtom(IntPtr p_display, string p_name, bool p_onlyIfExists);

    [DllImport("libX11")]
    static extern int XQueryTree(IntPtr p_display, IntPtr p_window, out IntPtr p_root, out IntPtr p_parent, out IntPtr p_children, out int p_childQty);

    [DllImport("libX11")]
    static extern int XChangeProperty(IntPtr p_display, IntPtr p_window, IntPtr p_property, IntPtr p_type, int p_format, int p_mode, IntPtr[] p_data, int p_elementQty);

    // Minimizes the window as a window manager does: it marks the top-level window hidden.
    static void Minimize(Form p_form)
    {
        // Passing a null name makes XOpenDisplay use the DISPLAY environment variable, giving a
        // connection of its own that is closed at the end.
        IntPtr display = XOpenDisplay(IntPtr.Zero), root, parent, children;
        int childQty;
        // The property is set on the parent that XQueryTree returns, not on the form's own handle.
        XQueryTree(display, p_form.Handle, out root, out parent, out children, out childQty);
        // Format 32 with mode 0 (Xlib's replace mode) writes a one-atom list, so any earlier state
        // atoms are dropped.
        XChangeProperty(display, parent, XInternAtom(display, "_NET_WM_STATE", false), XInternAtom(display, "ATOM", false), 32, 0,
            new[] { XInternAtom(display, "_NET_WM_STATE_HIDDEN", false) }, 1);
        XCloseDisplay(display);
    }

    [Fact]
    public void AVisualAidOpensWithItsPictureAndMinimizesToAButton()
    {
        // In a folder of its own: Mono's file dialog can hang closing on a folder of images
        // while it still makes their thumbnails.
        string path = Path.Combine(folder, "pictures/dragon.png");
        Directory.CreateDirectory("pictures");
        using (Bitmap bitmap = new Bitmap(30, 20))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.Red);
            bitmap.Save(path);
        }
        // One handler serves both dialogs: it tries the name prompt first, then the file dialog.
        Click("mnuNewVisualAid", form => Dialogs.Input("Dragon")(form) || Dialogs.File(path)(form));
        CVisualAid aid = (CVisualAid)Assert.Single(main.currentCampaign.visualAids);
        // The archive is exactly as long as the one picture, so the image's bytes are all it
        // holds.
        Assert.Equal(new FileInfo(path).Length, new FileInfo("campaigns/Keep/archive.dat").Length);
        TreeView tree = Get<TreeView>("treeVisualAids");
        Assert.Equal("Dragon", tree.Nodes[0].Text);

        tree.SelectedNode = tree.Nodes[0];
        Get<Button>("btnOpenVisual").PerformClick();
        frmVisualAid shown = (frmVisualAid)Assert.Single(main.visualAidFormMgr.visualAidForms);
        Assert.Equal("Visual Aid: Dragon", shown.Text);
        Bitmap picture = (Bitmap)((PictureBox)Reflect.Field(shown, "picAid")).Image;
        // Pixel (15, 10) lies inside the 30 by 20 red bitmap, so the form shows the saved image.
        Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(15, 10).ToArgb());

        Minimize(shown);
        // The window system delivers the hidden state asynchronously, so messages are pumped until
        // the button appears.
        Messages.Until(() => main.visualAidFormMgr.visualAidButtons.Count > 0);
        Button button = (Button)Assert.Single(main.visualAidFormMgr.visualAidButtons);
        Assert.Equal("Dragon", button.Text);
        Assert.Same(Get<PictureBox>("picMap"), button.Parent);
        button.PerformClick();
        Assert.Empty(main.visualAidFormMgr.visualAidButtons);
        // Clicking the button consumes it and reopens the aid; the newest form must refer to the
        // same CVisualAid.
        Assert.Same(aid, ((frmVisualAid)main.visualAidFormMgr.visualAidForms[main.visualAidFormMgr.visualAidForms.Count - 1]).visualAidRef);

        Item("mnuRemoveVisualAid").PerformClick();
        Assert.Empty(tree.Nodes);
        Assert.Empty(main.currentCampaign.visualAids);
    }

    [Fact]
    public void SettingsAreSavedWithTheCampaignAndCancelRestoresThem()
    {
        Click("mnuSettings", form =>
        {
            frmSettings settings = (frmSettings)form;
            settings.chkSnapIcons.Checked = true;
            settings.chkLighting4e.Checked = true;
            settings.btnApply.PerformClick();
            return true;
        });
        // Apply writes the lighting choice to static CMapLight state straight away.
        Assert.True(CMapLight.lighting4e);
        Click("mnuSaveCampaign", Dialogs.CloseMessageBox);
        // The campaign index stores settings as key=value lines.
        Assert.Contains("snapicons=True", File.ReadAllLines("campaigns/Keep/campaignIndex.txt"));

        Click("mnuSettings", form =>
        {
            ((frmSettings)form).chkSnapIcons.Checked = false;
            ((Button)Reflect.Field(form, "btnCancel")).PerformClick();
            return true;
        });
        // Cancel must undo the unapplied uncheck, leaving the last applied value.
        Assert.True(main.settingsDlg.chkSnapIcons.Checked);

        // Closed by its close box too.
        Click("mnuSettings", form =>
        {
            ((frmSettings)form).chkSnapIcons.Checked = false;
            form.Close();
            return true;
        });
        Assert.True(main.settingsDlg.chkSnapIcons.Checked);
        // The lighting flag is static, so it is reset here to keep it from reaching other tests.
        CMapLight.lighting4e = false;
    }

    [Fact]
    public void AnAddedSoundIsCopiedAndItsPreviewReachesPlaySound()
    {
        string path = Path.Combine(folder, "bell.wav");
        FormMembersTests.WriteWav(path, 100);
        Item("mnuSound").PerformClick();
        Assert.True(main.soundDlg.Visible);
        Exception previewFault = null;
        // Standard error is captured because each PlaySound call is logged there.
        string played = StandardError.Capture(() => Dialogs.Run(() => ((Button)Reflect.Field(main.soundDlg, "btnAddSound")).PerformClick(), form =>
        {
            // Any dialog other than frmNewSound is the file picker, answered with the wav path.
            if (!(form is frmNewSound))
                return Dialogs.File(path)(form);
            ((TextBox)Reflect.Field(form, "txtName")).Text = "Bell";
            ((Button)Reflect.Field(form, "btnBrowse")).PerformClick();
            // Both previews play a file that is open elsewhere.
            previewFault = Record.Exception(() =>
            {
                // The read handle stays open through the click, so the preview has to work on a
                // shared file.
                using (File.OpenRead(path))
                    ((Button)Reflect.Field(form, "btnPreviewSound")).PerformClick();
                ((Button)Reflect.Field(form, "btnAddSound")).PerformClick();
                using (File.OpenRead("campaigns/Keep/sounds/bell.wav"))
                    ((Button)Reflect.Field(form, "btnPreviewSelectedSound")).PerformClick();
            });
            form.Close();
            return true;
        }));
        Assert.Null(previewFault);
        // Splitting on the log line gives one more piece than it has occurrences, so 3 pieces
        // means exactly two previews.
        Assert.Equal(2, played.Split(new[] { "PlaySound: flags=0x5 bytes=100" }, StringSplitOptions.None).Length - 1);
        Assert.True(File.Exists("campaigns/Keep/sounds/bell.wav"));
        ((ListBox)Reflect.Field(main.soundDlg, "lstSounds")).SelectedIndex = 0;

        // The sound dialog's own preview of the copied sound must reach PlaySound too.
        Assert.Contains("PlaySound: flags=0x5 bytes=100", StandardError.Capture(() => ((Button)Reflect.Field(main.soundDlg, "btnPreview")).PerformClick()));
    }
}
