/*
 * Appends a line to a chat box through Tools.AddToChatControl, also logging it when a file path is
 * given. It then flashes formRef's window if another window is active, so formRef must be set
 * first.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms ;

public class CChatFlash 
{
    public Form formRef;

    [DllImport("user32.dll")]  
    public static extern bool FlashWindow(IntPtr hwnd, bool bInvert);

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern IntPtr GetActiveWindow();

    public void AddChatFlash(System.Windows.Forms.RichTextBox p_richOut, string p_text, string p_filePath)
    {
        // An empty path means no logging; any other path turns logging on for that file.
        if (p_filePath != "")
        {
            GardeRa.Tools.AddToChatControl(p_richOut, p_text, true, p_filePath);
        }
        else
        {
            GardeRa.Tools.AddToChatControl(p_richOut, p_text);
        }

        IntPtr activeWindow = GetActiveWindow();

		if (activeWindow != formRef.Handle)
		{
			FlashWindow(formRef.Handle, true);
		}
    }

    public void AddChatFlash(System.Windows.Forms.RichTextBox p_richOut, string p_text)
    {
        AddChatFlash(p_richOut, p_text, "");
    }
}
