/*
 * Checks the portrait picker's Add button against a monster index on disk. A valid entry copies
 * the chosen picture into portraits/ and appends its name and file name to monsterIndex.txt. A
 * blank name is refused with a message, and nothing is copied. Each test runs in a temporary
 * working folder, so relative paths resolve there, and reopens the form through OpenForm to see
 * what a fresh list reads back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class PortraitPCTests
{
    // Opens the form the way frmIcon's common monster portrait button does.
    static frmPortraitPC OpenForm()
    {
        frmPortraitPC form = new frmPortraitPC();
        form.SetPath("portraits/");
        form.SetIndexFile("monsterIndex.txt");
        // appDirectory is the current folder, so portraits/ resolves inside the test's working
        // folder.
        form.appDirectory = Directory.GetCurrentDirectory();
        form.PopulatePortraitList();
        form.Show();
        return form;
    }

    static void InTempFolder(Action<string> p_test)
    {
        using (WorkingFolder working = new WorkingFolder())
            p_test(working.folder);
    }

    [Fact]
    public void AddCopiesTheImageAndAppendsToTheIndex()
    {
        InTempFolder(folder =>
        {
            string image = Path.Combine(folder, "face.png");
            using (Bitmap bitmap = new Bitmap(8, 8))
                bitmap.Save(image);
            Directory.CreateDirectory("portraits");
            // The index alternates a name line and a file line; Orc is the entry already there.
            File.WriteAllLines("portraits/monsterIndex.txt", new[] { "Orc", "orc.png" });

            frmPortraitPC form = OpenForm();
            form.Controls["txtName"].Text = "Goblin";
            // The source picture lies outside portraits/, so Add has to copy it in.
            form.Controls["txtFilepath"].Text = image;
            ((Button)form.Controls["btnAdd"]).PerformClick();
            form.Close();

            Assert.True(File.Exists("portraits/face.png"));
            Assert.Equal(new[] { "Orc", "orc.png", "Goblin", "face.png" }, File.ReadAllLines("portraits/monsterIndex.txt"));
            form = OpenForm();
            ListBox list = (ListBox)form.Controls["lstPortraits"];
            Assert.Equal(new[] { "Orc", "Goblin" }, new[] { list.Items[0].ToString(), list.Items[1].ToString() });
            // The entry keeps only the bare file name, not the source path.
            Assert.Equal("face.png", ((CPortraitFileListItem)list.Items[1]).filePath);
            form.Close();
        });
    }

    [Fact]
    public void AddRefusesAnEmptyName()
    {
        InTempFolder(folder =>
        {
            string image = Path.Combine(folder, "face.png");
            using (Bitmap bitmap = new Bitmap(8, 8))
                bitmap.Save(image);

            frmPortraitPC form = OpenForm();
            // Whitespace alone counts as an empty name.
            form.Controls["txtName"].Text = "  ";
            form.Controls["txtFilepath"].Text = image;
            Dialogs.Messages.Clear();
            Dialogs.Run(() => ((Button)form.Controls["btnAdd"]).PerformClick(), box => { box.Close(); return true; });
            form.Close();

            Assert.Equal(new[] { "Name required" }, Dialogs.Messages.ToArray());
            Assert.Empty(Directory.GetFileSystemEntries("portraits"));
        });
    }
}
