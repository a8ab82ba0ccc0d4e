/*
 * Holds one player's name, id, GM flags, activity flags, download percentage and color, plus the
 * tree nodes that display them; CPlayerList creates, updates and removes these objects.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GardeRa {
public class CPlayer {
	public string			name;
	public uint				userID;
	public int				downloadLeft;
	public bool				disconning;
	public bool				portraitWaiting;
	public bool				revealing;
	public bool				typing;
	public bool				sketching;
	public bool				pathing;
	public long				typingStartTime;
	public bool				gm;
	public bool				coGM;
	public Color			color;
	public TreeNode			node;
	public TreeNode			soundNode;

	public CPlayer() {
		name = "";
		userID = 0;
		typing = false;
		color = Color.Black;
		node = null;
		downloadLeft = 0;
		gm = false;
		portraitWaiting = false;
		disconning = false;
		revealing = false;
		sketching = false;
		pathing = false;
		soundNode = null;
	}
}
}
