/*
 * Exercises single forms on their own. frmSounds, frmInfoBox, frmIconSay and frmVisualAid are
 * built and wired by hand, and their private controls and handlers are reached through Reflect.
 * Packets the forms send are read from LoopbackClient objects and checked at fixed byte offsets,
 * with the message type at 4 and the body from 8 onwards. Each test starts with an empty
 * Dialogs.Messages list, so assertions on messages see only that test's prompts.
 */
using GardeRa;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Runs each test in a fresh working folder holding campaigns/c/sounds/.
public class FormMembersTests : WorkingFolder
{
    /// <summary>
    /// The base sets up the folder. Dialogs.Messages is static, so it is cleared here to drop
    /// messages from earlier tests.
    /// </summary>
    public FormMembersTests() : base("campaigns/c/sounds")
    {
        Dialogs.Messages.Clear();
    }

    // A WAV of p_bytes bytes: the RIFF size at byte 4 is the length less the 8 header bytes.
    internal static void WriteWav(string p_path, int p_bytes)
    {
        // Everything after the 12 header bytes stays zero; the tests only use the size.
        byte[] wav = new byte[p_bytes];
        Encoding.ASCII.GetBytes("RIFF").CopyTo(wav, 0);
        // A 100-byte file stores 92.
        BitConverter.GetBytes(p_bytes - 8).CopyTo(wav, 4);
        Encoding.ASCII.GetBytes("WAVE").CopyTo(wav, 8);
        File.WriteAllBytes(p_path, wav);
    }

    static unsafe frmSounds Sounds(params string[] p_files)
    {
        frmSounds form = new frmSounds();
        form.campaignName = "c";
        form.networkRef = Module1.network;
        form.allowClose = true;
        foreach (string file in p_files)
        {
            // Each entry uses the file name both as its shown name and as its path; the form finds
            // the file under campaigns/c/sounds, as the missing-file message shows.
            CPortraitFileListItem item = new CPortraitFileListItem();
            item.commonName = file;
            item.filePath = file;
            ((ListBox)Reflect.Field(form, "lstSounds")).Items.Add(item);
        }
        form.Show();
        return form;
    }

    static string Name(byte[] p_packet)
    {
        // The sound name is an ASCII field of 260 bytes, padded with nulls, starting at byte 8.
        return Encoding.ASCII.GetString(p_packet, 8, 260).TrimEnd('\0');
    }

    [Fact]
    public unsafe void SelectingSoundShowsSizeAndQueriesClients()
    {
        WriteWav("campaigns/c/sounds/bell.wav", 100);
        using (LoopbackClient client = new LoopbackClient(41))
        using (frmSounds form = Sounds("bell.wav"))
        {
            // The node's tag is the player id the loopback client was created with, which links
            // the tree to that socket.
            TreeNode node = form.treePlayers.Nodes.Add("Anna");
            node.Tag = 41;
            ((ListBox)Reflect.Field(form, "lstSounds")).SelectedIndex = 0;

            // Selecting a sound shows the file's size and sends a query about it.
            Assert.Equal("100 bytes", ((Label)Reflect.Field(form, "lblSize")).Text);
            byte[] packet = client.Receive();
            Assert.Equal((int)defMsgActions.eSoundQuery, BitConverter.ToInt32(packet, 4));
            Assert.Equal("bell.wav", Name(packet));
            // The size comes after the name field, at byte 268 (8 plus 260).
            Assert.Equal(100, BitConverter.ToInt32(packet, 268));
            // The reply carries the query back; SetPlayerHasSound finds the name at byte 8.
            fixed (byte* reply = packet)
                form.SetPlayerHasSound(41, (Structs.strMsgSound*)reply, 1);
            // A player who has the sound is shown in blue.
            Assert.Equal(Color.Blue, node.ForeColor);

            ((ListBox)Reflect.Field(form, "lstSounds")).SelectedIndex = -1;
            Assert.Equal("", ((Label)Reflect.Field(form, "lblSize")).Text);
        }
    }

    [Fact]
    public unsafe void PlayForAllSendsPacketThatFindsTheRegisteredFile()
    {
        WriteWav("campaigns/c/sounds/bell.wav", 100);
        // The player registered the file under the name, length and date the host sends.
        CFileRegistry registry = new CFileRegistry();
        // Convert.ToString gives the text of the write time, which FindFileItem must match
        // exactly.
        CFileItem item = registry.InsertFileItem("bell.wav", 100, Convert.ToString(File.GetLastWriteTime("campaigns/c/sounds/bell.wav")), defFileType.FILE_TYPE_UNKNOWN, "c");
        using (LoopbackClient client = new LoopbackClient(42))
        using (frmSounds form = Sounds("bell.wav"))
        {
            ((ListBox)Reflect.Field(form, "lstSounds")).SelectedIndex = 0;
            // The query sent on selection is read off first, so the next receive is the play
            // packet.
            client.Receive();
            ((Button)Reflect.Field(form, "Play")).PerformClick();

            byte[] packet = client.Receive();
            Assert.Equal((int)defMsgActions.ePlaySound, BitConverter.ToInt32(packet, 4));
            fixed (byte* p = packet)
                Assert.Same(item, registry.FindFileItem(new string((sbyte*)p + 8), BitConverter.ToInt32(packet, 268), new string((sbyte*)p + 272)));
        }
    }

    [Fact]
    public void PlayForSelectedSendsOnlyToCheckedPlayers()
    {
        WriteWav("campaigns/c/sounds/bell.wav", 100);
        using (LoopbackClient checkedClient = new LoopbackClient(43))
        using (LoopbackClient uncheckedClient = new LoopbackClient(44))
        using (frmSounds form = Sounds("bell.wav"))
        {
            form.treePlayers.Nodes.Add("Anna").Tag = 43;
            form.treePlayers.Nodes.Add("Bert").Tag = 44;
            // Only Anna's node is checked.
            form.treePlayers.Nodes[0].Checked = true;
            ((ListBox)Reflect.Field(form, "lstSounds")).SelectedIndex = 0;
            // Both query packets are drained first, so the only thing left to arrive is the play
            // packet.
            checkedClient.Receive();
            uncheckedClient.Receive();
            ((Button)Reflect.Field(form, "btnPlaySelected")).PerformClick();

            Assert.Equal((int)defMsgActions.ePlaySound, BitConverter.ToInt32(checkedClient.Receive(), 4));
            // Nothing is waiting on the unchecked player's socket.
            Assert.Equal(0, uncheckedClient.Peer.Available);
        }
    }

    [Fact]
    public void PlayWithoutSelectionOrFileShowsMessage()
    {
        WriteWav("campaigns/c/sounds/bell.wav", 100);
        using (frmSounds form = Sounds("bell.wav"))
        {
            // With nothing selected, the button only shows a message.
            Dialogs.Run(() => ((Button)Reflect.Field(form, "Play")).PerformClick(), Dialogs.CloseMessageBox);
            Assert.Equal(new[] { "Select a sound first!" }, Dialogs.Messages);

            ((ListBox)Reflect.Field(form, "lstSounds")).SelectedIndex = 0;
            // The file disappears after it was selected, so the play attempt reports its full
            // path.
            File.Delete("campaigns/c/sounds/bell.wav");
            Dialogs.Run(() => ((Button)Reflect.Field(form, "Play")).PerformClick(), Dialogs.CloseMessageBox);
            Assert.Equal("Unable to find file campaigns/c/sounds/bell.wav", Dialogs.Messages[1]);
        }
    }

    /// <summary>
    /// An info box named Door with the given player text, plus an empty player list for the
    /// broadcast menu.
    /// </summary>
    static frmInfoBox InfoBox(string p_playerContent)
    {
        frmInfoBox form = new frmInfoBox();
        CMapInfoBox box = new CMapInfoBox();
        box.name = "Door";
        box.playerContent = p_playerContent;
        form.AddInfoBox(box);
        form.playerListRef = new CPlayerList();
        return form;
    }

    [Fact]
    public void InfoBoxMenuOpensOnlyForPlayerText()
    {
        using (frmInfoBox form = InfoBox(""))
        {
            CancelEventArgs args = new CancelEventArgs();
            Reflect.Call(form, "contextContent_Opening", form, args);
            // Empty player text cancels the opening of the content menu.
            Assert.True(args.Cancel);
        }
        using (frmInfoBox form = InfoBox("A creaking door."))
        {
            CancelEventArgs args = new CancelEventArgs();
            Reflect.Call(form, "contextContent_Opening", form, args);
            Assert.False(args.Cancel);
            // Another box is selected whose player text was never set. The same args are reused,
            // so the handler itself has to set Cancel back to true.
            form.SelectInfoBox(new CMapInfoBox());
            Reflect.Call(form, "contextContent_Opening", form, args);
            Assert.True(args.Cancel);
        }
    }

    [Fact]
    public void BroadcastSendsChatAndEchoesIt()
    {
        // The sender's id, which the chat packet carries at byte 12.
        Module1.userID = 1;
        using (LoopbackClient client = new LoopbackClient(45))
        using (frmInfoBox form = InfoBox("Créak."))
        {
            form.chatFlashRef = new CChatFlash();
            form.chatFlashRef.formRef = form;
            form.richOutRef = new RichTextBox();
            CPlayer player = new CPlayer();
            player.name = "Anna";
            player.userID = 45;
            form.playerListRef.players.Add(player);
            form.Show();

            ((ToolStripMenuItem)Reflect.Field(form, "mnuBroadcast")).PerformClick();
            byte[] packet = client.Receive();
            // A 24-byte header plus the 7 UTF-8 bytes of "Créak.", because é takes two bytes.
            Assert.Equal(24 + 7, packet.Length);
            Assert.Equal((int)defMsgActions.eChat, BitConverter.ToInt32(packet, 4));
            // Channel 0 at byte 8, sender 1 at 12, recipient 0 (everyone) at 16 and text length 7
            // at 20.
            Assert.Equal(0, BitConverter.ToInt32(packet, 8));
            Assert.Equal(1, BitConverter.ToInt32(packet, 12));
            Assert.Equal(0, BitConverter.ToInt32(packet, 16));
            Assert.Equal(7, BitConverter.ToInt32(packet, 20));
            Assert.Equal("Créak.", Encoding.UTF8.GetString(packet, 24, 7));
            // The line is also echoed into the form's own chat box.
            Assert.Equal("Créak.\n", form.richOutRef.Text);

            // The menu offers an item named after each player, which sends to that player.
            Reflect.Call(form, "contextContent_Opening", form, new CancelEventArgs());
            // Opening the menu built one item per player; the first sends to Anna, whose id 45
            // appears in the recipient field.
            ToolStripMenuItem broadcastTo = (ToolStripMenuItem)Reflect.Field(form, "mnuBroadcastToMain");
            broadcastTo.DropDownItems[0].PerformClick();
            Assert.Equal(45, BitConverter.ToInt32(client.Receive(), 16));
        }
    }

    [Fact]
    public void IconSayTypingSendsOneNoticePerInterval()
    {
        Module1.userID = 2;
        using (LoopbackClient client = new LoopbackClient(46))
        using (frmIconSay form = new frmIconSay())
        {
            form.tabStripRef = new TabControl();
            form.tabStripRef.TabPages.Add("Main");
            form.tabStripRef.TabPages.Add("Side");
            // Channel ids 0 and 3; because the Side tab is selected, typing notices go to channel
            // 3.
            form.tabStripRef.TabPages[0].Tag = new CChatChannel(0, "Main", new RichTextBox());
            form.tabStripRef.TabPages[1].Tag = new CChatChannel(3, "Side", new RichTextBox());
            form.tabStripRef.SelectedIndex = 1;

            form.txtQuote.Text = "H";
            // Two quick keystrokes give a single 16-byte typing packet: the type, user 2 and
            // channel 3.
            form.txtQuote.Text = "He";
            byte[] packet = client.Receive();
            Assert.Equal(16, packet.Length);
            Assert.Equal((int)defMsgActions.eTyping, BitConverter.ToInt32(packet, 4));
            Assert.Equal(2, BitConverter.ToInt32(packet, 8));
            Assert.Equal(3, BitConverter.ToInt32(packet, 12));
            // After a short wait there is still no second packet.
            System.Threading.Thread.Sleep(100);
            Assert.Equal(0, client.Peer.Available);

            // Once the interval has passed, the next keystroke sends again.
            typeof(frmIconSay).GetField("timeToSendNextTypingFlag", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.Now.Ticks);
            form.txtQuote.Text = "Hel";
            Assert.Equal((int)defMsgActions.eTyping, BitConverter.ToInt32(client.Receive(), 4));
        }
    }

    [Fact]
    public void VisualAidShowsRtfText()
    {
        // A text aid carries RTF and no file item.
        CVisualAid aid = new CVisualAid();
        aid.name = "Letter";
        aid.description = "Found on the desk";
        aid.rtfText = @"{\rtf1\ansi Meet at dawn.}";
        using (frmVisualAid form = new frmVisualAid(aid, null, null))
        {
            form.Show();
            Assert.Equal("Visual Aid: Letter", form.Text);
            Assert.Equal("Found on the desk", ((Label)Reflect.Field(form, "lblDescription")).Text);
            Assert.Contains("Meet at dawn.", ((RichTextBox)Reflect.Field(form, "richAid")).Text);
            // Only the rich text box is visible for a text aid.
            Assert.True(((RichTextBox)Reflect.Field(form, "richAid")).Visible);
            Assert.False(((PictureBox)Reflect.Field(form, "picAid")).Visible);
        }
    }

    [Fact]
    public void VisualAidShowsPicture()
    {
        // A 6 by 4 PNG is written into campaign c's archive so that the aid has a picture to load.
        MemoryStream png = new MemoryStream();
        using (Bitmap bitmap = new Bitmap(6, 4))
            bitmap.Save(png, ImageFormat.Png);
        CFileItem item = new CFileItem();
        item.filename = "map.png";
        item.size = (int)png.Length;
        item.campaignName = "c";
        // Rewound, so the copy in the archive starts at the first byte.
        png.Position = 0;
        item.WriteToArchive("c", png);
        CVisualAid aid = new CVisualAid();
        aid.name = "Map";
        aid.fileItemRef = item;
        using (frmVisualAid form = new frmVisualAid(aid, null, null))
        {
            form.Show();
            Assert.Equal("Visual Aid: Map", form.Text);
            PictureBox picture = (PictureBox)Reflect.Field(form, "picAid");
            // The loaded image keeps the PNG's 6 by 4 size.
            Assert.Equal(new Size(6, 4), picture.Image.Size);
            Assert.True(picture.Visible);
            Assert.False(((RichTextBox)Reflect.Field(form, "richAid")).Visible);
        }
    }
}
