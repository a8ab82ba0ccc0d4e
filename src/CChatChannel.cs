/*
 * Represents a chat channel with its own RichTextBox, which both constructors build from the
 * location, size, font and context menu of a given main box. The first constructor makes a private
 * channel named "(player)" that stores the other user's ID and has no player list. The second
 * makes a public channel with an empty list and a user ID of -1. On public channels,
 * AddNameToPlayerList and RemoveNameFromPlayerList change the list and then call SendPlayerList to
 * send the whole list to the given client.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

public partial class CChatChannel 
{
    public int id;
    /// <summary>
    /// Only position, size, font and menu are copied from the main box, so the new box starts empty
    /// and is not added to any container here.
    /// </summary>
    public RichTextBox chatOut;

    public string name;
    public bool privateChat;            // If true, the channel is a private channel (not a public)
    /// <summary>
    /// Set to -1 on public channels.
    /// </summary>
    public int privateChatUserID;
	/// <summary>
	/// Set to null on private channels, so the list methods below can only run on channels made by
	/// the second constructor.
	/// </summary>
	public ArrayList playerList; 

    public static int nextChannelID;

    public CChatChannel(int p_id, string p_playerName, int p_playerUserID, RichTextBox p_mainTextBox)
    {
        id = p_id;
        name = "(" + p_playerName + ")";

        chatOut = new RichTextBox();
        chatOut.Location = p_mainTextBox.Location;
        chatOut.Size = p_mainTextBox.Size;
        chatOut.Font = p_mainTextBox.Font;

        chatOut.ContextMenuStrip = p_mainTextBox.ContextMenuStrip;

        playerList = null;
        privateChat = true;
        privateChatUserID = p_playerUserID;
    }

    public CChatChannel(int p_id, string p_name, RichTextBox p_mainTextBox)
    {
        id = p_id;
        name = p_name;

        chatOut = new RichTextBox();
        chatOut.Location = p_mainTextBox.Location;
        chatOut.Size = p_mainTextBox.Size;
        chatOut.Font = p_mainTextBox.Font;

        chatOut.ContextMenuStrip = p_mainTextBox.ContextMenuStrip;

        playerList = new ArrayList();
        privateChat = false;
        privateChatUserID = -1;
    }


    /// <summary>
    /// The RTF is read before the font change and written back after it, so the text already in the
    /// box, with its markup, is put back once Font has been replaced.
    /// </summary>
    public void SetFontSize(float p_size)
    {
        string richString = null;

        richString = chatOut.Rtf;
        chatOut.Font = new Font(chatOut.Font.Name, p_size);
        chatOut.Rtf = richString;
    }

    /// <summary>
    /// Names are compared with ==, which is ordinal and case-sensitive. A name already in the list
    /// changes nothing and sends nothing. A new name is appended at the end, and the full list is
    /// then sent to p_client.
    /// </summary>
    unsafe public void AddNameToPlayerList(string p_playerName, CClientInfo *p_client)
    {
        IEnumerator myEnumerator = null;
        try
        {
            myEnumerator = playerList.GetEnumerator();
            bool found = false;
            string playerName = null;
            while (myEnumerator.MoveNext())
            {
                playerName = (string)myEnumerator.Current;
                if (p_playerName == playerName)
                {
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                playerList.Add(p_playerName);
                SendPlayerList(p_client);
            }
        }
        finally
        {
            IDisposable disposable = myEnumerator as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
        return;
    }

    /// <summary>
    /// Sends the channel's id and its player names separated by ';'.
    /// </summary>
    unsafe public void SendPlayerList(CClientInfo *p_client)
    {
        // For example, a channel with id 3 and the list "a", "b" sends 3 with the text "a;b". An
        // empty list sends an empty string.
        Module1.SendText(p_client, defMsgActions.ePlayerList, id, String.Join(";", (string[])playerList.ToArray(typeof(string))));
    }

    /// <summary>
    /// Only the first matching name is removed, and the list is sent only if a match was found.
    /// </summary>
    unsafe public void RemoveNameFromPlayerList(string p_playerName, CClientInfo *p_client)
    {
        IEnumerator myEnumerator = null;
        try
        {
            myEnumerator = playerList.GetEnumerator();
            int index = 0;
            string playerName = null;
            while (myEnumerator.MoveNext())
            {
                playerName = (string)myEnumerator.Current;
                if (p_playerName == playerName)
                {
                    // The loop breaks right after RemoveAt because an ArrayList enumerator throws
                    // on MoveNext once the list has changed.
                    playerList.RemoveAt(index);
                    SendPlayerList(p_client);
                    break;
                }
                index++;
            }
        }
        finally
        {
            IDisposable disposable = myEnumerator as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }

}
