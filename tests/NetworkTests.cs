/*
 * Runs a host and a joined player as two programs in one process and checks what crosses between
 * them. Each test starts with Anna joined as user 2 to the GM's host, drives menus and handlers on
 * one side, and uses Pump to wait until the other side shows the result, since messages arrive
 * asynchronously. On switches which program later calls act on. Helpers read sorted player tree
 * names, send a chat line and find a free port.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GardeRa;
using Xunit;

public class NetworkTests : TwoPrograms
{
    static string[] Names(TreeView p_tree)
    {
        // Node texts are sorted ordinally so arrival order does not matter; 'A' (65) sorts before
        // '[' (91), so "Anna" comes before "[GM]GM".
        string[] names = new string[p_tree.Nodes.Count];
        for (int i = 0; i < names.Length; i++)
            names[i] = p_tree.Nodes[i].Text;
        Array.Sort(names, StringComparer.Ordinal);
        return names;
    }

    [Fact]
    public void AJoiningPlayerAppearsOnBothProgramsAndLeavesOnDisconnect()
    {
        TreeView hostTree = (TreeView)Reflect.Field(host, "treePlayers");
        TreeView playerTree = (TreeView)Reflect.Field(player, "treePlayers");
        Assert.Equal(new[] { "Anna", "[GM]GM" }, Names(hostTree));
        Assert.Equal(new[] { "Anna", "[GM]GM" }, Names(playerTree));
        // The player gets user id 2, the id used with FindPlayer below.
        Assert.Equal(2u, player.userID);
        // Only the host's sound board lists the player.
        Assert.Equal("Anna", host.soundDlg.treePlayers.Nodes[0].Text);

        On(player);
        Item(player, "mnuDisconnect").PerformClick();
        Pump(() => host.playerList.FindPlayer(2) == null);
        Assert.Equal(new[] { "[GM]GM" }, Names(hostTree));
        Assert.Empty(playerTree.Nodes);

        // The next player takes the slot Anna's left in the host's client table.
        Join("Bob", host.hostPort);
        unsafe
        {
            // numOfClients is read through the host's native network pointer, hence the unsafe
            // block.
            Assert.Equal(1u, host.network->clientSocketMGR.numOfClients);
        }
    }

    [Fact]
    public void TheHostGrantsCoGMAndBootsAPlayerWhoLeavesAsOnDisconnect()
    {
        TreeView hostTree = (TreeView)Reflect.Field(host, "treePlayers");
        On(host);
        // Selecting Anna's node picks the player that the menu items act on.
        hostTree.SelectedNode = host.playerList.FindPlayer(2).node;
        Item(host, "mnuGrantCoGM").PerformClick();
        Assert.Equal(new[] { "[GM]Anna", "[GM]GM" }, Names(hostTree));
        // A second grant takes co-GM back, removing the "[GM]" prefix.
        Item(host, "mnuGrantCoGM").PerformClick();
        Assert.Equal(new[] { "Anna", "[GM]GM" }, Names(hostTree));

        Item(host, "mnuBootPlayer").PerformClick();
        // Booting disconnects the player, seen as its Disconnect item turning disabled.
        Pump(() => !Item(player, "mnuDisconnect").Enabled);
        Assert.Equal(new[] { "[GM]GM" }, Names(hostTree));
        Assert.Empty(((TreeView)Reflect.Field(player, "treePlayers")).Nodes);
    }

    [Fact]
    public void TheGameMastersSettingsArriveWithThePlayersControlsDisabled()
    {
        // While connected, the player's Apply button starts disabled.
        Assert.False(player.settingsDlg.btnApply.Enabled);
        On(host);
        Dialogs.Run(() => Item(host, "mnuSettings").PerformClick(), form =>
        {
            host.settingsDlg.chkSnapIcons.Checked = true;
            host.settingsDlg.txtCombatTimerSeconds.Text = "45";
            host.settingsDlg.btnApply.PerformClick();
            return true;
        });
        // Pump waits until the host's applied settings reach the player.
        Pump(() => player.settingsDlg.chkSnapIcons.Checked);
        Assert.Equal("45", player.settingsDlg.txtCombatTimerSeconds.Text);
        // The received settings are shown but locked on the player.
        Assert.False(player.settingsDlg.chkSnapIcons.Enabled);

        // Disconnected, the player's settings are its own again.
        On(player);
        Item(player, "mnuDisconnect").PerformClick();
        Assert.True(player.settingsDlg.chkSnapIcons.Enabled);
        Assert.True(player.settingsDlg.btnApply.Enabled);
    }

    [Fact]
    public void ASoundSentToARedPlayerLandsInItsArchiveAndPlays()
    {
        On(host);
        Directory.CreateDirectory("campaigns/Keep/sounds");
        byte[] wav = new byte[20000];
        new Random(3).NextBytes(wav);
        // The random body gets a RIFF tag and, at byte 4, the RIFF size: total length minus the
        // 8-byte header. Seed 3 makes the bytes repeatable.
        System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(wav, 0);
        BitConverter.GetBytes(wav.Length - 8).CopyTo(wav, 4);
        File.WriteAllBytes("campaigns/Keep/sounds/bell.wav", wav);
        player.currentCampaign.name = "Keep";
        host.currentCampaign = new CCampaign { name = "Keep" };
        // The sound menu is enabled by hand before its click opens the sound dialog.
        Item(host, "mnuSound").Enabled = true;
        Item(host, "mnuSound").PerformClick();
        host.soundDlg.campaignName = "Keep";
        ListBox sounds = (ListBox)Reflect.Field(host.soundDlg, "lstSounds");
        sounds.Items.Add(new CPortraitFileListItem { commonName = "Bell", filePath = "bell.wav" });
        // Anna is the only player listed on the host's sound board.
        TreeNode node = host.soundDlg.treePlayers.Nodes[0];

        // Selecting the sound asks the players; Anna lacks it and turns red.
        sounds.SelectedIndex = 0;
        // Red marks a player that lacks the selected sound, and blue marks one it has been sent
        // to.
        Pump(() => node.ForeColor == Color.Red);
        ((Button)Reflect.Field(host.soundDlg, "btnSendSound")).PerformClick();
        Pump(() => node.ForeColor == Color.Blue);
        // The archived item is looked up by the file's name, length and last-write time as text.
        CFileItem item = player.fileRegistry.FindFileItem("bell.wav", wav.Length, Convert.ToString(File.GetLastWriteTime("campaigns/Keep/sounds/bell.wav")));
        MemoryStream archived = new MemoryStream();
        // The archived bytes must equal the file written above.
        Assert.True(item.LoadItemMemoryStream(archived));
        Assert.Equal(wav, archived.ToArray());
        Assert.Equal("Anna", node.Text);

        // Play for all: the player's program plays the archived sound.
        string played = StandardError.Capture(() =>
        {
            ((Button)Reflect.Field(host.soundDlg, "Play")).PerformClick();
            Wait(500);
        });
        // The captured output must report a PlaySound of the whole file's byte count.
        Assert.Contains("PlaySound: flags=0x5 bytes=" + wav.Length, played);
    }

    // Types the line into the program's chat entry and presses Enter.
    void Say(frmMain p_program, string p_line)
    {
        On(p_program);
        p_program.chatText.Text = p_line;
        // The handler is called directly with Enter, as a key press in the chat entry would call
        // it.
        Reflect.Call(p_program, "txtChatEntry_KeyDown", p_program.chatText, new KeyEventArgs(Keys.Enter));
    }

    static RichTextBox MainBox(frmMain p_program)
    {
        return (RichTextBox)Reflect.Field(p_program, "richChatOut");
    }

    [Fact]
    public void ChatLinesReachTheOtherProgram()
    {
        Say(player, "Hello there");
        Pump(() => MainBox(host).Text.Contains("Anna: Hello there"));
        Say(host, "Welcome");
        Pump(() => MainBox(player).Text.Contains("GM: Welcome"));
        // The host does not echo the player's own line back to it.
        Assert.Equal(MainBox(player).Text.IndexOf("Anna: Hello there"), MainBox(player).Text.LastIndexOf("Anna: Hello there"));
    }

    [Fact]
    public void ATypingNoticeShowsAndExpires()
    {
        On(player);
        // Text in the chat entry alone, with no Enter, sends the typing notice.
        player.chatText.Text = "Hel";
        CPlayer anna = host.playerList.FindPlayer(2);
        Pump(() => anna.typing);
        // Image index 1 shows typing, and 0 shows not typing.
        Assert.Equal(1, anna.node.ImageIndex);
        // Moving the start back 7 seconds lets the notice lapse without the test waiting.
        anna.typingStartTime -= TimeSpan.FromSeconds(7).Ticks;
        Pump(() => !anna.typing);
        Assert.Equal(0, anna.node.ImageIndex);

        // A chat line from her ends it at once.
        host.playerList.SetTyping(2, true);
        // SetTyping put her back into the typing state first, so this line is what clears it.
        Say(player, "Hello");
        Pump(() => MainBox(host).Text.Contains("Anna: Hello"));
        Assert.False(anna.typing);
        Assert.Equal(0, anna.node.ImageIndex);
    }

    [Fact]
    public void ATellReachesOnlyItsPlayer()
    {
        // Bob joins as a third program so the test can show that the tell misses him.
        frmMain bob = Join("Bob", host.hostPort);
        On(host);
        TreeView tree = (TreeView)Reflect.Field(host, "treePlayers");
        tree.SelectedNode = host.playerList.FindPlayer(2).node;
        // Send Tell aims the host's next chat line at the selected player.
        Item(host, "mnuSendTell").PerformClick();
        Say(host, "psst");
        TabControl annaTabs = (TabControl)Reflect.Field(player, "tabChats");
        // The tell opens a second chat tab on Anna's side holding the line.
        Pump(() => annaTabs.TabPages.Count == 2 && annaTabs.TabPages[1].Controls[0].Text.Contains("GM: psst"));
        // The wait gives stray copies time to land before the checks that the line went nowhere
        // else.
        Wait(300);
        Assert.DoesNotContain("psst", MainBox(player).Text);
        Assert.Single(((TabControl)Reflect.Field(bob, "tabChats")).TabPages);
        Assert.DoesNotContain("psst", MainBox(bob).Text);
        Assert.DoesNotContain("psst", MainBox(host).Text);
    }

    [Fact]
    public void AFailedConnectKeepsTheINIsPortForHosting()
    {
        frmMain cy = Start();
        int port = FreePort();
        // The port is set before connecting, standing for the one read from the INI.
        cy.hostPort = port;
        Dialogs.Run(() => Item(cy, "mnuConnect").PerformClick(), form =>
        {
            if (!(form is frmInputBox))
                return Dialogs.CloseMessageBox(form);
            string label = ((frmInputBox)form).label.Text;
            ((frmInputBox)form).txtInput.Text = label.StartsWith("Host") ? "127.0.0.1" : label.StartsWith("Port") ? FreePort().ToString() : "Cy";
            form.DialogResult = DialogResult.OK;
            return true;
        });
        // The failed connect leaves both the host port and the name "GM" as they were.
        Assert.Equal(port, cy.hostPort);
        Assert.Equal("GM", cy.playerName);
        On(cy);
        Item(cy, "mnuHost").PerformClick();
        // Hosting then listens on the kept port.
        Assert.Equal(port, ((System.Net.IPEndPoint)cy.listener.LocalEndpoint).Port);
    }

    static int FreePort()
    {
        // Port 0 has the system assign an unused loopback port, read back from LocalEndpoint; the
        // listener is stopped so the caller can use the port.
        System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        free.Start();
        int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    [Fact]
    public void InvitingToTheMainChannelGreysNoOne()
    {
        On(host);
        TreeView tree = (TreeView)Reflect.Field(host, "treePlayers");
        tree.SelectedNode = host.playerList.FindPlayer(2).node;
        Item(host, "mnuInviteToChannel").PerformClick();
        foreach (TreeNode node in tree.Nodes)
            Assert.NotEqual(Color.LightGray, node.ForeColor);
    }
}
