using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GardeRa;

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

