/*
 * Holds one macro: a name, multi-line operations text, display flags (bold, italic, showTitle,
 * color with a noColor switch), a folder and an optional button. GetToolTip shortens the first
 * operations line for display. Write serializes the macro as key=value lines ending in
 * "macroEnd=".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO ;

public class CMacro
{
    public string name;

    public string operations;

    public int id;

    public static int nextMacroID = 0;

    public bool bold;
    public bool italic;
    public bool showTitle;
    public Color color;
    public bool noColor;

    public string folder;

    public Button button;

    /// <summary>
    /// Starts with no color and empty text fields, and id keeps its default of 0.
    /// </summary>
    public CMacro()
    {
        name = "";
        operations = "";
        noColor = true;
        bold = false;
        italic = false;
        folder = "";
        showTitle = false;
        button = null;
    }

    public void Set(string p_name, string p_operations)
    {
        name = p_name;
        operations = p_operations;
    }

    public void Set(string p_name, string p_operations, uint p_id)
    {
        name = p_name;
        operations = p_operations;
        id = (int)p_id;
    }

    public string GetToolTip()
    {
        string[] completeName;
        string processedName;

        // Splits only on Environment.NewLine.
        completeName = operations.Split (new string[] {Environment.NewLine}, StringSplitOptions.None);


        // A first line longer than 32 characters keeps 32 and gets "...". A shorter first line
        // gets "..." only if more lines follow. For example, "abc" followed by a newline and "def"
        // gives "abc...".
        if (completeName[0].Length > 32)
        {
            processedName = completeName[0].Substring(0, 32) + "...";
        }
        else if (completeName.Length > 1)
        {
            processedName = completeName[0] + "...";
        }
        else
        {
            processedName = completeName[0];
        }

        return processedName;
    }

    public void Write(System.IO.StreamWriter sw)
    {
        string[] lines;

        // Empty operations still give one element, so one "operation=" line is written.
        lines = operations.Split (new string[] {Environment.NewLine}, StringSplitOptions.None);

	    sw.WriteLine ("macroVersion=1");
	    sw.WriteLine ("name=" + name);
	    sw.WriteLine ("folder=" + folder);


	    // Each operations line gets its own "operation=" entry, in order.
	    foreach (string s in lines)
	    {
		    sw.WriteLine ("operation=" + s);
	    }
	    // Booleans are written as "True" or "False".
	    sw.WriteLine ("bold=" + bold);
	    sw.WriteLine ("italic=" + italic);
	    sw.WriteLine ("showTitle=" + showTitle);
	    sw.WriteLine ("noColor=" + noColor);
	    // The color is written as a signed ARGB integer even when noColor is set.
	    sw.WriteLine ("color=" + color.ToArgb());
	    sw.WriteLine ("macroEnd=");
    }




}
