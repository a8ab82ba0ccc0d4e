using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GardeRa;

/// <summary>
/// Folders sort above files, and names within each group use String.Compare, which is
/// culture-sensitive. A Tag of 0 marks a folder, and Convert.ToInt32 turns a null Tag into 0, so
/// untagged nodes also sort as folders.
/// </summary>
public class CVisualAidNodeSorter : IComparer {
	public virtual Int32 Compare(Object x, Object y) {
		TreeNode tx = (TreeNode)x;
		TreeNode ty = (TreeNode)y;
		if (Convert.ToInt32(tx.Tag) == 0) { // If tag is 0, it's a folder; otherwise it's a filename
			if (Convert.ToInt32(ty.Tag) != 0) { // So the first one's a folder, second one's a file
				return -1; // Put folders above files
			}
		} else if (Convert.ToInt32(ty.Tag) == 0) { // So the second one's a folder, first one's a file
			return 1; // Put folders above files
		}
		return String.Compare(tx.Text, ty.Text);
	}
}

/// <summary>
/// The dialog list shows the common name, while the path stays hidden.
/// </summary>
public class CPortraitFileListItem { // Entry in the file list for the file dialog
	public String commonName;
	public String filePath;
	
	public override String ToString() {
		return commonName;
	}
}

public class CVisualAidListItem { // Entry in the visual aid types tree
	public String displayName;
	public CVisualAid visualAidRef; // Points to the corresponding CVisualAid list item
	
	public CVisualAidListItem(String p_displayName, CVisualAid p_visualAid) {
		displayName = p_displayName;
		visualAidRef = p_visualAid;
	}
	
	public override String ToString() {
		return displayName;
	}
}
