/*
 * Tests the data classes without the main window. It covers CFileRegistry's sorted insert, its
 * exact lookup and its on-disk archive with an integrity check, CCharacter reading back what
 * CMacro writes, CMapIcon's hit-point status steps, and how CCampaign layers feature, ordinary and
 * PC icons. Each class gets its own xUnit test class and builds its objects in place. Only the
 * archive test touches files, and it does so inside a WorkingFolder that ends with its using
 * block.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class CFileRegistryTests
{
    [Fact]
    public void InsertKeepsOrderAndFindFileItemFindsExactMatches()
    {
        CFileRegistry registry = new CFileRegistry();
        // The items are inserted out of order on purpose, so the resulting list shows the sort.
        CFileItem c = registry.InsertFileItem("c.png", 10, "d1", defFileType.Image, "x");
        CFileItem a = registry.InsertFileItem("a.png", 10, "d1", defFileType.Image, "x");
        CFileItem a2 = registry.InsertFileItem("a.png", 20, "d1", defFileType.Image, "x");
        CFileItem b = registry.InsertFileItem("b.png", 10, "d1", defFileType.Image, "x");
        // Inserting an exact duplicate returns the existing item and adds nothing.
        Assert.Same(a, registry.InsertFileItem("a.png", 10, "d1", defFileType.Image, "x"));
        // Entries are sorted by name and then by size: a at 10, a at 20, b, c.
        Assert.Equal(new object[] { a, a2, b, c }, registry.files.ToArray());

        Assert.Same(b, registry.FindFileItem("b.png", 10, "d1"));
        Assert.Same(a2, registry.FindFileItem("a.png", 20, "d1"));
        // A lookup must match name, size and date; the same name and size with a different date
        // finds nothing.
        Assert.Null(registry.FindFileItem("b.png", 10, "d2"));
        // Names below the first entry and above the last also return null, which covers both ends
        // of the search.
        Assert.Null(registry.FindFileItem("0.png", 10, "d1"));
        Assert.Null(registry.FindFileItem("z.png", 10, "d1"));
    }

    [Fact]
    public void ArchiveIsReadBackByteForByte()
    {
        using (new WorkingFolder("campaigns/test"))
        {
            byte[] first = new byte[25000];
            byte[] second = new byte[700];
            // Seeded, so every run writes the same contents.
            new Random(1).NextBytes(first);
            new Random(2).NextBytes(second);
            CFileItem item1 = new CFileItem { filename = "one.wav", size = first.Length, date = "d1" };
            CFileItem item2 = new CFileItem { filename = "two.png", size = second.Length, date = "d2" };
            item1.WriteToArchive("test", new MemoryStream(first));
            item2.WriteToArchive("test", new MemoryStream(second));
            // Items are appended one after another, so the second starts at the first item's 25000
            // bytes.
            Assert.Equal(25000, item2.archiveIndex);

            CFileRegistry registry = new CFileRegistry();
            RichTextBox chat = new RichTextBox();
            // Rebuilds the registry from the index on disk and checks it against the archive,
            // reporting the result in the chat box.
            registry.LoadItemsFromIndex("test", new CChatFlash { formRef = new Form() }, chat);
            Assert.Equal("* Archive integrity passed\n", chat.Text);
            CFileItem found = registry.FindFileItem("two.png", 700, "d2");
            MemoryStream read = new MemoryStream();
            // The bytes are read from the archive at the item's recorded offset and must match
            // exactly.
            Assert.True(found.LoadItemMemoryStream(read));
            Assert.Equal(second, read.ToArray());
            read = new MemoryStream();
            registry.FindFileItem("one.wav", 25000, "d1").LoadItemMemoryStream(read);
            Assert.Equal(first, read.ToArray());

            // A truncated archive fails the check and is wiped.
            File.WriteAllBytes("campaigns/test/archive.dat", new byte[100]);
            // 100 bytes fall far short of the 25700 that the index accounts for, so the check
            // fails and the index is removed.
            registry.LoadItemsFromIndex("test", new CChatFlash { formRef = new Form() }, chat);
            Assert.EndsWith("Binary archive failed integrity check - archive wiped\n", chat.Text);
            Assert.False(File.Exists("campaigns/test/archive.idx"));

            // So is one whose index ends inside its last record.
            item1.WriteToArchive("test", new MemoryStream(first));
            byte[] index = File.ReadAllBytes("campaigns/test/archive.idx");
            Array.Resize(ref index, index.Length - 2);
            File.WriteAllBytes("campaigns/test/archive.idx", index);
            chat.Clear();
            registry.LoadItemsFromIndex("test", new CChatFlash { formRef = new Form() }, chat);
            // The chat box was cleared first, so the failure line is the whole text.
            Assert.Equal("* Binary archive failed integrity check - archive wiped\n", chat.Text);
            Assert.False(File.Exists("campaigns/test/archive.dat"));
        }
    }
}

public class CCharacterTests
{
    [Fact]
    public void ReadDataReadsWhatCMacroWrote()
    {
        CMacro attack = new CMacro();
        attack.Set("Attack", "/roll 1d20+5" + Environment.NewLine + "/roll 1d8+3");
        attack.folder = "Combat";
        attack.bold = true;
        attack.noColor = false;
        attack.color = Color.FromArgb(255, 200, 10, 10);
        CMacro hello = new CMacro();
        hello.Set("Hello", "Hi all");
        hello.folder = "Main";

        MemoryStream stream = new MemoryStream();
        StreamWriter writer = new StreamWriter(stream);
        // The count line and the two variables come before the macros' own lines.
        writer.WriteLine("variableQty=2");
        writer.WriteLine("str=16");
        writer.WriteLine("bab=+5");
        attack.Write(writer);
        hello.Write(writer);
        // Flushed and rewound, so the reader starts at the first line written.
        writer.Flush();
        stream.Position = 0;

        CCharacter character = new CCharacter();
        character.ReadData(new StreamReader(stream), -1, -1);

        Assert.Equal(2, character.variables.Count);
        Assert.Equal("bab", ((CParameterValue)character.variables[1]).variable);
        Assert.Equal("+5", ((CParameterValue)character.variables[1]).value);
        Assert.Equal(2, character.macros.Count);
        // "Main" is the empty folder, which goes first.
        CMacro first = (CMacro)character.macros[0];
        CMacro second = (CMacro)character.macros[1];
        Assert.Equal("Hello", first.name);
        Assert.Equal("", first.folder);
        Assert.Equal("Attack", second.name);
        // The two roll lines come back as the same operations.
        Assert.Equal(attack.operations, second.operations);
        Assert.Equal("Combat", second.folder);
        Assert.True(second.bold);
        Assert.False(second.italic);
        Assert.False(second.noColor);
        // Compared as ARGB values, so only the channels count and not how each colour was made.
        Assert.Equal(attack.color.ToArgb(), second.color.ToArgb());
    }
}

public class CMapIconTests
{
    [Fact]
    public void HPStatusStringSteps()
    {
        CMapIcon icon = new CMapIcon();
        icon.hitPoints = 20;
        // With 20 hit points, damage from 0 to 20 walks through the named steps, 21 to 29 reads
        // Unconscious and 30 reads Dead.
        string[] expected = { "Unscathed", "Lightly Hurt", "Hurt", "Badly Hurt", "Near Death", "Disabled", "Unconscious", "Unconscious", "Dead" };
        uint[] damage = { 0, 1, 5, 10, 15, 20, 21, 29, 30 };
        for (int i = 0; i < damage.Length; i++)
        {
            icon.damage = damage[i];
            Assert.Equal(expected[i], icon.GetHPStatusString());
        }
        icon.damage = 4;
        // Light damage shows as pure green.
        Assert.Equal(Color.FromArgb(0xFF, 0x00, 0xFF, 0x00), icon.GetHPStatusColor());
        icon.damage = 0;
        // Nonlethal damage equal to the hit points gives Staggered; twice that knocks the icon
        // out.
        icon.nonlethal = 20;
        Assert.Equal("Staggered", icon.GetHPStatusString());
        icon.nonlethal = 40;
        Assert.Equal("Unconscious", icon.GetHPStatusString());
        // Temporary hit points raise every step.
        icon.nonlethal = 0;
        // With 10 temporary hit points, 20 damage against 20 reads Badly Hurt, as 10 damage would
        // without them.
        icon.tempHP = 10;
        icon.damage = 20;
        Assert.Equal("Badly Hurt", icon.GetHPStatusString());
    }
}

public class CCampaignTests
{
    /// <summary>
    /// A bare icon with only the id and the PC and feature flags set.
    /// </summary>
    static CMapIcon Icon(int p_id, bool p_pc, bool p_feature)
    {
        CMapIcon icon = new CMapIcon();
        icon.id = p_id;
        icon.pc = p_pc;
        icon.feature = p_feature;
        return icon;
    }

    [Fact]
    public void TrackPCIconsLayersFeaturesIconsAndPCs()
    {
        CCampaign campaign = new CCampaign();
        ArrayList icons = new ArrayList();
        CMapIcon pc1 = Icon(1, true, false);
        icons.Add(pc1);
        // The return value is the icon's new index. With nothing below it, pc1 stays at 0.
        Assert.Equal(0, campaign.TrackPCIcons(pc1, icons));
        CMapIcon orc = Icon(2, false, false);
        icons.Add(orc);
        // The ordinary orc moves below pc1 to index 0.
        Assert.Equal(0, campaign.TrackPCIcons(orc, icons));
        CMapIcon tree = Icon(3, false, true);
        icons.Add(tree);
        // The feature goes to the very bottom, index 0.
        Assert.Equal(0, campaign.TrackPCIcons(tree, icons));
        CMapIcon pc2 = Icon(4, true, false);
        icons.Insert(0, pc2);
        // pc2 was inserted at the front and moves to the top, index 3, above the other PC.
        Assert.Equal(3, campaign.TrackPCIcons(pc2, icons));
        Assert.Equal(new object[] { tree, orc, pc1, pc2 }, icons.ToArray());
        // Only the two PC icons are tracked.
        Assert.Equal(2, campaign.PCIcons.Count);

        // A PC made an ordinary icon is no longer tracked and goes under the PCs.
        pc1.pc = false;
        // pc1 drops to index 2, just below pc2, which leaves the order unchanged.
        Assert.Equal(2, campaign.TrackPCIcons(pc1, icons));
        Assert.Equal(new object[] { tree, orc, pc1, pc2 }, icons.ToArray());
        Assert.Single(campaign.PCIcons);
    }
}
