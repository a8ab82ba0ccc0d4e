using System;
using System.Windows.Forms;
using System.Drawing; 

public class CVisualAid
{
	
	public string rtfText;				// rtf
	
	public CFileItem fileItemRef;

	public string name;
	public string description;
	public string folder;// may never use
	public bool madePublic;

	public string sentTo;		// list of players separated by commas
	public string sentToRecently;

	public string alertedTo;		// list of players to alert they recently got this one

	public string opened;	// list of players that have already opened it


	public System.Drawing.Rectangle formRect;
    public static int nextVisualAidID;

	public int id;
    public TreeNode treeNode;



    public CVisualAid()
	{
		formRect.X = 0;
		formRect.Y = 0;
		formRect.Width = 0;
		formRect.Height = 0;
		fileItemRef = null;


		rtfText = "";	
		madePublic = false;
		name = "";
		description = "";
		sentToRecently = "";
		sentTo = "";
		alertedTo = "";
        treeNode = null;
	}

    /// <summary>
    /// A non-zero isFileItem means the content is a registered file, so rtfText is emptied;
    /// otherwise the rtf text is carried inline and any file reference is dropped.
    /// </summary>
    public unsafe void ReadPacket(Structs.strMsgVisualAid* p_packet, CFileRegistry p_fileRegistry, String p_currentCampaignName)
    {
        id = p_packet->id;
        name = GardeRa.Tools.CopyCharArrayToString(p_packet->name);
        description = GardeRa.Tools.CopyCharArrayToString(p_packet->description);
        folder = "";

        if (*p_packet->isFileItem == 0)
        {	// must've been a valid rtf text, use it
            this.fileItemRef = null;
            rtfText = GardeRa.Tools.CopyCharArrayToString(p_packet->rtfText);
        }
        else
        {	// it's a file item, register it
            rtfText = "";
            // The file is registered under the current campaign as a visual aid; fileItemRef holds
            // whatever the registry returns.
            fileItemRef = p_fileRegistry.InsertFileItem(new String(p_packet->fileName), p_packet->fileSize, new String(p_packet->originalFileName), defFileType.eVisualAid, p_currentCampaignName);
        }
        return;
    }
}
