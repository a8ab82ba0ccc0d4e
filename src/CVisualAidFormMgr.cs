/*
 * Shows visual aids two ways: as a grid of buttons laid on a picture box, and as nodes in a tree
 * view that can group aids under folder nodes. The picture box, panel, click handler and tree view
 * come in through the public reference fields, which must be set before the add, remove or clear
 * calls run. Each button holds its visual aid in Tag, and that aid's id is what stops one aid from
 * getting two buttons. Adding and removing both place buttons in columns of four that fill from
 * the bottom up, starting at the panel's right edge.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
public class CVisualAidFormMgr
{
    /// <summary>
    /// Forms that ClearAll closes, last one first, before emptying the list.
    /// </summary>
    public ArrayList visualAidForms;
    public ArrayList visualAidButtons;
    public PictureBox pictureRef;
    public Panel pnlRef;
    public EventHandler buttonHandlerRef;
    public TreeView treeVisualAidsRef;
    public ArrayList visualAidsRef;



    public  CVisualAidFormMgr()
    {
        this.visualAidForms = new ArrayList();
        this.visualAidButtons = new ArrayList();
    }
    /// <summary>
    /// Returns false and adds nothing when a button for the same id already exists; with
    /// p_highlight set, that existing button is turned cyan instead. Returns true once a new button
    /// is placed.
    /// </summary>
    public bool AddButtonToVisualAids(CVisualAid p_visualAid, bool p_highlight)
    {
        Button v_button;
        IEnumerator enumerator = null;
        Button v_buttonChecker = null;
        CVisualAid v_visualAidThere = null;
        Color v_highlightColor = System.Drawing.Color.Cyan;
        //First, make sure this visual aid button doesn't already exist!!!
        enumerator = visualAidButtons.GetEnumerator();
        // Every button's Tag is cast to CVisualAid, so each entry in visualAidButtons must carry
        // one.
        try
        {
            while (enumerator.MoveNext())
            {
                v_buttonChecker = (Button)enumerator.Current;
                v_visualAidThere = (CVisualAid)v_buttonChecker.Tag;
                if (v_visualAidThere.id == p_visualAid.id)
                {
                    if (p_highlight)
                    {
                        v_buttonChecker.BackColor = v_highlightColor;
                    }

                    return false;
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        v_button = new Button();
        v_button.Text = p_visualAid.name;
        v_button.Width = 100;
        v_button.Height = 24;
        // Starting slot is 3 pixels above the picture box's bottom edge, at an x equal to the
        // panel's width; the grid offsets below move from this corner.
        v_button.Top = (pictureRef.Height - v_button.Height) - 3;
        v_button.Left = pnlRef.Width;
        v_button.Tag = p_visualAid;
        // One handler is shared by every button; Tag is what ties a button to its aid.
        v_button.Click += buttonHandlerRef;
        v_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        if (p_highlight)
        {
            v_button.BackColor = v_highlightColor;
        }

        int columnNum;
        int rowNum;
        // Buttons fill columns of four from the bottom upward: the fifth button (Count 4) gives
        // column 1, row 0, so it goes 100 pixels right, back at the bottom slot.
        rowNum = visualAidButtons.Count % 4;
        columnNum = visualAidButtons.Count / 4;
        v_button.Left = v_button.Left + (v_button.Width * columnNum);
        v_button.Top = v_button.Top - (v_button.Height * rowNum);
        // The slot was worked out from Count before this add, so the new button takes index Count.
        pictureRef.Controls.Add(v_button);
        visualAidButtons.Add(v_button);
        return true;
    }

    public bool AddButtonToVisualAids(CVisualAid p_visualAid)
    {
        return AddButtonToVisualAids(p_visualAid, false);
    }

    /// <summary>
    /// Takes the button off the picture box and repacks the rest, so later buttons each move back
    /// one slot; e.g. removing the second of six moves the old fifth button (index 4, column 1) to
    /// index 3, column 0, row 3.
    /// </summary>
    public void RemoveButtonFromVisualAids(Button p_button)
    {
        pictureRef.Controls.Remove(p_button);
        visualAidButtons.Remove(p_button);
        //position buttons
        int index = 0;
        IEnumerator enumerator = null;
        Button b = null;
        int column;
        int row;
        // The removed button's size is used as the cell size, which fits the grid only because
        // every button is made 100 by 24.
        int bottom = (pictureRef.Height - p_button.Height) - 3;
        int left = pnlRef.Width;
        try
        {
            enumerator = visualAidButtons.GetEnumerator();
            while (enumerator.MoveNext())
            {
                b = (Button)enumerator.Current;
                row = index % 4;
                column = index / 4;
                b.Left = left + (p_button.Width * column);
                b.Top = bottom - (p_button.Height * row);
                index++;
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    public void ClearAll()
    {
        int i;
        Button v_button;
        Form v_form = null;
        for (i = visualAidForms.Count - 1; i >= 0; i--)
        {
            v_form = (Form)visualAidForms[i];
            v_form.Close();

        }
        visualAidForms.Clear();
        for (i = visualAidButtons.Count - 1; i >= 0; i--)
        {
            v_button = (Button)visualAidButtons[i];
            pictureRef.Controls.Remove(v_button);
        }
        visualAidButtons.Clear();
    }


    /// <summary>
    /// Drops the aid's node, and drops its parent folder too once that folder has no children left.
    /// </summary>
    public void RemoveVisualFromTreeList(CVisualAid v)
    {
        TreeNode parent;
        parent = v.treeNode.Parent;
        treeVisualAidsRef.Nodes.Remove(v.treeNode);
        if ((parent != null) && (parent.Nodes.Count == 0))
        {
            treeVisualAidsRef.Nodes.Remove(parent);
        }
    }

    public TreeNode AddVisualToTreeList(CVisualAid v, bool p_folders)
    {
        TreeNode treeNode = null;
        TreeNode parentNode = null;
        TreeNode tn;
        IEnumerator enumerator = null;
        // A blank folder name, or p_folders false, puts the aid at the root.
        if ((v.folder == "") || (p_folders == false))
        {
            treeNode = treeVisualAidsRef.Nodes.Add(v.name);
        }
        else
        {
            parentNode = null;
            enumerator = treeVisualAidsRef.Nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    tn = (TreeNode)enumerator.Current;
                    // Convert.ToInt32(null) gives 0, so a folder node made below, whose Tag is
                    // null, matches here, while an aid node's Tag holds that aid's id.
                    if ((tn.Text == v.folder) && (Convert.ToInt32(tn.Tag) == 0))
                    {
                        parentNode = tn;
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            if (parentNode == null)
            {
                parentNode = treeVisualAidsRef.Nodes.Add(v.folder);
                parentNode.SelectedImageIndex = 1;
                parentNode.ImageIndex = 1;
                parentNode.Tag = null;
            }
            treeNode = parentNode.Nodes.Add(v.name);
        }
        // Storing the node on the aid is what lets RemoveVisualFromTreeList find it again later.
        treeNode.Tag = v.id;
        v.treeNode = treeNode;
        // Image index 3 marks a public aid, 4 one with a non-empty sentToRecently, and 0 any
        // other; folder nodes use 1.
        if (v.madePublic)
        {
            treeNode.SelectedImageIndex = 3;
            treeNode.ImageIndex = 3;
        }
        else
        {
            if (v.sentToRecently != "")
            {
                treeNode.SelectedImageIndex = 4;
                treeNode.ImageIndex = 4;
            }
            else
            {
                treeNode.SelectedImageIndex = 0;
                treeNode.ImageIndex = 0;
            }
        }
        return treeNode;
    }
}
