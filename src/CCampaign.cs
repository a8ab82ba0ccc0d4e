using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

public class CCampaign
{
    public string name;
    public int nextIconID;
    public string currentMap;
    public string currentMapFile;
    public ArrayList PCIcons;
    public ArrayList visualAids;

    public CCampaign()
	{
        name = "";
       
        nextIconID = 1;
        PCIcons = new ArrayList();
        visualAids = new ArrayList();

        currentMap = "";
	
	}

    public CVisualAid FindVisualAid(int p_id)
    {
        IEnumerator enumerator = null;
        CVisualAid v;
        //find the visual aid
        try
        {
            enumerator = visualAids.GetEnumerator();
            while (enumerator.MoveNext())
            {
                v = (CVisualAid)enumerator.Current;
                if (v.id == p_id)
                {
                    return v;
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
        return null;
    }

    /// <summary>
    /// Keeps PC icons drawn last and other icons in layers: features (terrain) first, then ordinary
    /// icons, then PCs. Returns the icon's new index in p_iconList.
    /// </summary>
    public int TrackPCIcons(CMapIcon p_icon, ArrayList p_iconList)
    {
        int toReturn;
        int j;
        IEnumerator enumerator = null;
        IEnumerator enumerator2 = null;
        CMapIcon v_icon = null;
        CMapIcon v_looper = null;
        if (p_icon.pc)
        {
            //track this person
            if (PCIcons.IndexOf(p_icon) < 0)
            {
                // A newly tracked PC moves to the end of the draw list so it draws above
                // everything; one already tracked keeps its place.
                PCIcons.Add(p_icon);
                //don't let it go over others
                p_iconList.Remove(p_icon);
                p_iconList.Add(p_icon);
            }
            toReturn = p_iconList.IndexOf(p_icon);
        }
        else
        {
            //do not track this person if he did so earlier
            if (PCIcons.IndexOf(p_icon) >= 0)
            {
                PCIcons.Remove(p_icon);
            }
            //we are either going to reinsert it back at this location, or move it to the end
            p_iconList.Remove(p_icon);
            if (p_icon.feature == false)
            {
                //we want it over the terrain still
                j = 0;
                try
                {
                    enumerator = p_iconList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        v_looper = (CMapIcon)enumerator.Current;
                        if (v_looper.pc)
                        {
                            // An ordinary icon goes just before the first PC icon, keeping PCs on
                            // top; with list [feature, A, PC] it lands at index 2.
                            p_iconList.Insert(j, p_icon);
                            toReturn = p_iconList.IndexOf(p_icon);
                            return toReturn;
                        }
                        j++;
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
                //you get here if there are no pc icons... put him at the end of the list
                p_iconList.Add(p_icon);
                toReturn = p_iconList.IndexOf(p_icon);
            }
            else
            {
                //loop and find the first non terrain piece and insert him there
                j = 0;
                try
                {
                    enumerator2 = p_iconList.GetEnumerator();
                    while (enumerator2.MoveNext())
                    {
                        v_icon = (CMapIcon)enumerator2.Current;
                        // A feature goes before the first non-feature icon, so it stays under
                        // every ordinary icon and PC.
                        if (v_icon.feature == false)
                        {
                            p_iconList.Insert(j, p_icon);
                            toReturn = p_iconList.IndexOf(p_icon);
                            return toReturn;
                        }
                        j++;
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator2 as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                //put him back in the list at the end
                p_iconList.Add(p_icon);
                toReturn = p_iconList.IndexOf(p_icon);
            }
        }
        return toReturn;
    }

    public void RemovePCIcon(CMapIcon p_icon)
    {
        PCIcons.Remove(p_icon);
    }

    /// <summary>
    /// Swaps each map icon whose id matches a tracked PC for the tracked object, carrying over that
    /// map's position and visibility, so the same PC object moves from map to map.
    /// </summary>
    public void PlacePCIcons(ArrayList p_iconList)
    {
        //iterate through all the pc icons in my tracking list, and find their matches in the loading list
        //based on their ids... copy the placement
        int i;
        CMapIcon v_looper = null;
        CMapIcon v_trackedPC;
        CMapIcon v_pcOnTop;
        IEnumerator enumerator = null;
        IEnumerator enumerator2 = null;
         IEnumerator enumerator3 = null;
        CMapIcon v_looper2 = null;
        int indexOfPC;
        int idx;
        CMapIcon v_icon=null;
        //find the PCitem in campaignPCIcon list with the same id as p_icon
        for (i = 0; i < p_iconList.Count; i++)
        {
            v_looper = (CMapIcon)p_iconList[i];
            indexOfPC = -1;
            //this is set once the loop is done
            idx = 0;
           
            try
            {
                enumerator = PCIcons.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    v_trackedPC = (CMapIcon)enumerator.Current;
                    if (v_trackedPC.id == v_looper.id)
                    {
                        indexOfPC = idx;
                        break;
                    }
                    idx = idx + 1;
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

            if (indexOfPC >= 0)
            {
                //state added since last known map
                ((CMapIcon)PCIcons[indexOfPC]).visible = v_looper.visible;
                ((CMapIcon)PCIcons[indexOfPC]).x = v_looper.x;
                ((CMapIcon)PCIcons[indexOfPC]).y = v_looper.y;
                p_iconList.Remove(v_looper);
                // Putting it back at i keeps the draw order and keeps the forward loop in step
                // with the list.
                p_iconList.Insert(i, (CMapIcon)PCIcons[indexOfPC]);
            }
        }
        //remove previous icons
        try
        {
            enumerator2 = PCIcons.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                v_looper2 = (CMapIcon)enumerator2.Current;
                // A tracked PC missing from this map is reset to 0,0 and hidden, so it doesn't
                // show stale coordinates when it next appears.
                if (p_iconList.IndexOf(v_looper2) < 0)
                {
                    v_looper2.x = 0;
                    v_looper2.y = 0;
                    v_looper2.visible = false;
                }
            }
        }
        finally
        {
            IDisposable disposable2 = enumerator2 as IDisposable;
            if (disposable2 != null)
            {
                disposable2.Dispose();

            }
        }
        //then place icons that should be on top on top
        try
        {
            // Tracked PCs are moved to the end in tracking order, so they draw above every other
            // icon.
            enumerator3 = PCIcons.GetEnumerator();
            while (enumerator3.MoveNext())
            {
                v_pcOnTop = (CMapIcon)enumerator3.Current;
                p_iconList.Remove(v_pcOnTop);
                p_iconList.Add(v_pcOnTop);
            }
        }
        finally
        {
            IDisposable disposable2 = enumerator3 as IDisposable;
            if (disposable2 != null)
            {
                disposable2.Dispose();
            }
        }
        //then loop the list again and make unacceptible guys invisible on map
        for (int j = 0; j < p_iconList.Count; j++)
        {
            v_icon = (CMapIcon)p_iconList[j];
            // Icons marked as PC on this map but not tracked by the campaign lose that flag and
            // are hidden.
            if ((v_icon.pc) && (PCIcons.IndexOf(v_icon) < 0))
            {
                v_icon.pc = false;
                v_icon.visible = false;
            }

        }
    }
	

}
