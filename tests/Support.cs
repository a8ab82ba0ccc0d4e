using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GardeRa;
using Xunit;

/// <summary>
/// A fresh working folder, with the given subfolders, for the life of a test; the old one is
/// restored and the folder deleted afterwards. A test class deriving from it gets one per test.
/// </summary>
public class WorkingFolder : IDisposable
{
    public readonly string folder;
    readonly string oldDirectory;

    public WorkingFolder(params string[] p_subfolders)
    {
        oldDirectory = Directory.GetCurrentDirectory();
        folder = Path.Combine(Path.GetTempPath(), "gardera" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string subfolder in p_subfolders)
            Directory.CreateDirectory(Path.Combine(folder, subfolder));
        Directory.SetCurrentDirectory(folder);
    }

    public virtual void Dispose()
    {
        Directory.SetCurrentDirectory(oldDirectory);
        Directory.Delete(folder, true);
    }
}

/// <summary>
/// The main window, shown in a fresh working folder, closed with Exit afterwards.
/// </summary>
public class MainWindow : WorkingFolder
{
    protected readonly frmMain main;

    public MainWindow() : base("campaigns", "portraits", "textures")
    {
        main = new frmMain();
        main.Show();
    }

    public override void Dispose()
    {
        Item("mnuExit").PerformClick();
        base.Dispose();
    }

    /// <summary>
    /// Opens the campaign "Test" and its blank map "Blank": a 2000 by 1500 page, 100 pixels per
    /// 10 feet, at zoom 1, so a map unit is a tenth of a picture pixel.
    /// </summary>
    protected void LoadBlankMap()
    {
        Directory.CreateDirectory("campaigns/Test/maps");
        File.WriteAllLines("campaigns/Test/mapindex.txt", new[] { "mapName=Blank" });
        main.LoadCampaign("Test");
        main.LoadMap("Blank");
    }

    /// <summary>
    /// Raises the map picture's mouse event (Down, Move or Up) at the picture point.
    /// </summary>
    protected void Mouse(string p_event, MouseButtons p_button, int p_x, int p_y)
    {
        Reflect.Call(main, "picMap_Mouse" + p_event, Get<PictureBox>("picMap"), new MouseEventArgs(p_button, 1, p_x, p_y, 0));
    }

    protected void LeftClick(int p_x, int p_y)
    {
        Mouse("Down", MouseButtons.Left, p_x, p_y);
        Mouse("Up", MouseButtons.Left, p_x, p_y);
    }

    protected void Drag(int p_x0, int p_y0, int p_x1, int p_y1)
    {
        Mouse("Down", MouseButtons.Left, p_x0, p_y0);
        Mouse("Move", MouseButtons.Left, p_x1, p_y1);
        Mouse("Up", MouseButtons.Left, p_x1, p_y1);
    }

    protected void Key(Keys p_key)
    {
        Reflect.Call(main, "frmMain_KeyDown", main, new KeyEventArgs(p_key));
    }

    protected T Get<T>(string p_name)
    {
        return (T)Reflect.Field(main, p_name);
    }

    protected ToolStripMenuItem Item(string p_name)
    {
        return Get<ToolStripMenuItem>(p_name);
    }

    /// <summary>
    /// Clicks the menu item, answering what it opens with p_answer.
    /// </summary>
    protected void Click(string p_item, Func<Form, bool> p_answer)
    {
        Dialogs.Run(() => Item(p_item).PerformClick(), p_answer);
    }
}

/// <summary>
/// What the PlaySound stand-in writes to file descriptor 2 during an action: the descriptor is
/// sent to a file meanwhile.
/// </summary>
public static class StandardError
{
    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int dup(int p_fd);

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int dup2(int p_fd, int p_fd2);

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int close(int p_fd);

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int open(string p_path, int p_flags, int p_mode);

    public static string Capture(Action p_action)
    {
        string path = Path.GetTempFileName();
        int saved = dup(2);
        int file = open(path, 0x41 | 0x200, Convert.ToInt32("644", 8)); // O_WRONLY | O_CREAT | O_TRUNC
        dup2(file, 2);
        close(file);
        try
        {
            p_action();
        }
        finally
        {
            dup2(saved, 2);
            close(saved);
        }
        string text = File.ReadAllText(path);
        File.Delete(path);
        return text;
    }
}

public static class Messages
{
    /// <summary>
    /// Runs the windows' messages (their timers too) until the condition holds, for ten seconds
    /// at most; says whether it holds.
    /// </summary>
    public static bool Until(Func<bool> p_done)
    {
        DateTime deadline = DateTime.Now.AddSeconds(10);
        while (!p_done() && DateTime.Now < deadline)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
        return p_done();
    }
}

public static class Reflect
{
    public static object Field(object p_object, string p_name)
    {
        return p_object.GetType().GetField(p_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_object);
    }

    public static object Call(object p_object, string p_name, params object[] p_args)
    {
        return p_object.GetType().GetMethod(p_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(p_object, p_args);
    }
}

// A client connected over loopback and registered in Module1's table; the test reads what the
// program sends it from Peer.
class LoopbackClient : IDisposable
{
    public Socket Peer;
    public unsafe CClientInfo* info;
    Socket sender;
    TcpListener listener;

    public unsafe LoopbackClient(uint p_userID)
    {
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        sender.Connect((IPEndPoint)listener.LocalEndpoint);
        Peer = listener.AcceptSocket();
        Peer.ReceiveTimeout = 5000;
        info = Module1.AddClient(sender, p_userID);
    }

    // One packet: its length is its first int.
    public byte[] Receive()
    {
        byte[] bytes = new byte[4];
        Read(bytes, 0);
        Array.Resize(ref bytes, BitConverter.ToInt32(bytes, 0));
        Read(bytes, 4);
        return bytes;
    }

    // Fills p_bytes from p_from to its end.
    void Read(byte[] p_bytes, int p_from)
    {
        while (p_from < p_bytes.Length)
            p_from += Peer.Receive(p_bytes, p_from, p_bytes.Length - p_from, SocketFlags.None);
    }

    public void Dispose()
    {
        sender.Close();
        Peer.Close();
        listener.Stop();
    }
}


/// <summary>
/// The game master's program hosting on a free loopback port and a player's program joined to
/// it, both in this process. The network a menu click or a Send uses is the current program's:
/// On(program) makes one current, and Pump runs both programs' timers until a condition holds.
/// </summary>
public class TwoPrograms : WorkingFolder
{
    protected readonly frmMain host;
    protected readonly frmMain player;

    public TwoPrograms() : base("campaigns", "portraits", "textures")
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        host = Start();
        host.hostPort = port;
        Item(host, "mnuHost").PerformClick();
        player = Join("Anna", port);
    }

    protected frmMain Start()
    {
        frmMain program = new frmMain();
        program.Show();
        return program;
    }

    /// <summary>
    /// A new program that connects as p_name, once both ends know of it.
    /// </summary>
    protected frmMain Join(string p_name, int p_port)
    {
        frmMain program = Start();
        Dialogs.Run(() => Item(program, "mnuConnect").PerformClick(), form =>
        {
            if (!(form is frmInputBox))
                return false;
            string label = ((frmInputBox)form).label.Text;
            ((frmInputBox)form).txtInput.Text = label.StartsWith("Host") ? "127.0.0.1" : label.StartsWith("Port") ? p_port.ToString() : p_name;
            form.DialogResult = DialogResult.OK;
            return true;
        });
        Pump(() => program.playerList.FindPlayer(1) != null && host.playerList.FindPlayer((int)program.userID) != null);
        return program;
    }

    protected void On(frmMain p_program)
    {
        p_program.MakeCurrent();
    }

    protected void Pump(Func<bool> p_done)
    {
        Assert.True(Messages.Until(p_done), "timed out");
    }

    /// <summary>
    /// Runs both programs' timers for the time.
    /// </summary>
    protected void Wait(int p_milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(p_milliseconds);
        Pump(() => DateTime.Now >= end);
    }

    protected static ToolStripMenuItem Item(frmMain p_program, string p_name)
    {
        return (ToolStripMenuItem)Reflect.Field(p_program, p_name);
    }

    public override void Dispose()
    {
        foreach (Form form in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
        {
            if (form is frmMain)
            {
                ((frmMain)form).MakeCurrent();
                ((frmMain)form).allowClose = true;
                form.Close();
            }
        }
        base.Dispose();
    }
}
