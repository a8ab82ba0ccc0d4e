/*
 * Fills in the spell-effect timer dialog and the new-map dialog as a user would, then reads the
 * outcome from DialogResult. OK means the values were accepted; None means the dialog stayed open
 * after showing a message. Message boxes raised by a click are closed by Close, so a refusal
 * doesn't block the test. The map tests run in a scratch campaign folder and afterwards check
 * mapindex.txt and the maps folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class SpellEffectAndNewMapTests
{
    static bool Close(Form p_form)
    {
        p_form.Close();
        return true;
    }

    // Fills the timer dialog as the user would and clicks its OK button; message boxes are closed.
    static DialogResult AddTimer(string p_name, string p_rounds, string p_init)
    {
        using (frmSpellEffect form = new frmSpellEffect())
        {
            form.Show();
            form.txtName.Text = p_name;
            form.txtRounds.Text = p_rounds;
            form.txtInitValue.Text = p_init;
            // Close ends any message box the click raises, so the form's DialogResult can be read
            // once the click returns.
            Dialogs.Run(() => form.btnAdd.PerformClick(), Close);
            return form.DialogResult;
        }
    }

    /// <summary>
    /// Each row breaks one field: a blank name, rounds that are not a number or too large, or an
    /// initiative that is not a number or lies outside the accepted range.
    /// </summary>
    [Theory]
    [InlineData(" ", "3", "15.25")]
    [InlineData("Bless", "three", "15.25")]
    [InlineData("Bless", "40000", "15.25")]
    [InlineData("Bless", "3", "x")]
    [InlineData("Bless", "3", "255.5")]
    [InlineData("Bless", "3", "-300")]
    public void SpellEffectRefusesWhatTheCallerCannotParse(string p_name, string p_rounds, string p_init)
    {
        int messages = Dialogs.Messages.Count;
        Assert.Equal(DialogResult.None, AddTimer(p_name, p_rounds, p_init));
        // Each refusal shows exactly one message.
        Assert.Equal(messages + 1, Dialogs.Messages.Count);
    }

    [Fact]
    public void SpellEffectAcceptsGoodValues()
    {
        Assert.Equal(DialogResult.OK, AddTimer("Bless", "3", "15.25"));
        // Rounds of -1 and an initiative of -255 are accepted, while -300 falls below the accepted
        // range.
        Assert.Equal(DialogResult.OK, AddTimer("Bless", "-1", "-255"));
        // A comma is accepted as the decimal mark.
        Assert.Equal(DialogResult.OK, AddTimer("Bless", "0", "12,5"));
    }

    // Runs p_test in a fresh working folder holding campaigns/Camp/maps, restored afterwards.
    static void InCampaign(Action<string> p_test)
    {
        using (WorkingFolder working = new WorkingFolder("campaigns/Camp/maps"))
            p_test(working.folder);
    }

    static DialogResult AddMap(string p_folder, string p_name, string p_file, bool p_blank)
    {
        using (frmNewMap form = new frmNewMap())
        {
            form.currentCampaignName = "Camp";
            form.appDirectory = p_folder;
            form.Show();
            form.Controls["txtName"].Text = p_name;
            form.Controls["txtFilepath"].Text = p_file;
            ((CheckBox)form.Controls["chkBlankMap"]).Checked = p_blank;
            // Close ends any message box the click raises, so a refused name leaves the form open
            // with DialogResult None.
            Dialogs.Run(() => ((Button)form.Controls["btnAddMap"]).PerformClick(), Close);
            return form.DialogResult;
        }
    }

    [Fact]
    public void NewMapRefusesEmptyIllegalAndDuplicateNames()
    {
        InCampaign(folder =>
        {
            string[] index = { "mapName=Cave", "mapFile=cave.png" };
            File.WriteAllLines("campaigns/Camp/mapindex.txt", index);
            // Blank, colon, slash and question mark are refused, and cAVE matches the existing
            // Cave regardless of case.
            foreach (string name in new[] { "  ", "Hall:2", "a/b", "Dark?", "cAVE" })
                Assert.Equal(DialogResult.None, AddMap(folder, name, "", true));
            // No refused name may change the index.
            Assert.Equal(index, File.ReadAllLines("campaigns/Camp/mapindex.txt"));
        });
    }

    [Fact]
    public void NewMapWritesGraphicAndBlankBlocks()
    {
        InCampaign(folder =>
        {
            Directory.CreateDirectory("pictures");
            using (Bitmap bitmap = new Bitmap(4, 4))
                bitmap.Save("pictures/hall.png", ImageFormat.Png);

            // The name is trimmed to Hall, and the picture is copied into the campaign's maps
            // folder under its own file name.
            Assert.Equal(DialogResult.OK, AddMap(folder, " Hall ", folder + "/pictures/hall.png", false));
            Assert.True(File.Exists("campaigns/Camp/maps/hall.png"));
            Assert.Equal(DialogResult.OK, AddMap(folder, "Void", "", true));
            // A blank map writes only its mapName line, with no mapFile line.
            Assert.Equal(new[] { "mapName=Hall", "mapFile=hall.png", "mapName=Void" }, File.ReadAllLines("campaigns/Camp/mapindex.txt"));
        });
    }
}
