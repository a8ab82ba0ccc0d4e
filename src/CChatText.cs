/*
 * A TextBox with a short input history. SaveLine puts the current text in lines[1], shifts older
 * entries up and keeps at most 19 of them. Ctrl+Up and Ctrl+Down step through the history, and
 * index 0 stands for the line being typed.
 */
using System.Windows.Forms;

public class CChatText : TextBox
{
    string[] lines;
    int currentIndex;
    int savedLinesQty;

    protected override void OnKeyDown(KeyEventArgs e)
    {

        switch (e.KeyCode)
        {
            case Keys.Up:
                // Plain Up and Down fall through to the base TextBox. With Ctrl held, the key
                // press is suppressed, so the caret does not move.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (currentIndex < savedLinesQty)
                    {
                        // The line being edited is kept in lines[0], for Ctrl+Down to bring back.
                        if (currentIndex == 0)
                        {
                            lines[0] = Text;
                        }
                        currentIndex++;
                        Text = lines[currentIndex];
                        // Puts the caret after the recalled text.
                        Select(Text.Length, 0);
                    }
                    e.SuppressKeyPress = true;
                }
                break;

            case Keys.Down:
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (currentIndex > 0)
                    {
                        currentIndex--;
                        Text = lines[currentIndex];
                        Select(Text.Length, 0);
                    }
                    e.SuppressKeyPress = true;
                }
                break;
        }
        base.OnKeyDown(e);
    }

    public CChatText()
    {
        // Slot 0 holds the draft line and slots 1 to 19 hold saved lines.
        lines = new string[20];
        currentIndex = 0;
        savedLinesQty = 0;
    }

    public void SaveLine()
    {
        int index;
        string line = null;

        line = this.Text;
        if (line != "")
        {
            // Shifts entries down from the newest count. For example, with 2 saved, lines[2] moves
            // to lines[3] and lines[1] moves to lines[2]. When 19 are saved, slot 19 is skipped as
            // a source, so it is overwritten and the oldest line drops out.
            for (index = savedLinesQty; index >= 1; index--)
            {
                if (index < 19)
                {
                    lines[index + 1] = lines[index];
                }
            }

            savedLinesQty++;
            if (savedLinesQty > 19)
            {
                savedLinesQty = 19;
            }

            lines[1] = line;
        }

        // Empty text is not saved, but browsing still resets to the draft slot.
        currentIndex = 0;
    }
}
