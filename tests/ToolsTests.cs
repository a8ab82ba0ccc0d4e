/*
 * Tests the static helpers in Tools: counting squares and hexes, parsing numbers and writing to
 * the chat box. Parallel test runs are turned off for the whole assembly, because tests across it
 * write shared relative paths such as GardeRa.ini and campaigns/.
 */
using System.Drawing;
using System.Windows.Forms;
using GardeRa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolsTests
{
    [Fact]
    public void CountSquaresRules()
    {
        // The expected counts for offsets 5 and 3 fit simple sums: 5 + 3 = 8 with the fourth flag,
        // the larger 5 with the third, and 5 + 3 halved down = 6 with neither; for 3 and 3 it is 3
        // + 1 = 4.
        Assert.Equal(8, Tools.CountSquares(5, -3, false, true));
        Assert.Equal(5, Tools.CountSquares(5, -3, true, false));
        Assert.Equal(6, Tools.CountSquares(5, -3, false, false));
        // Saga wins over Chebyshev, on the vertical branch too.
        Assert.Equal(8, Tools.CountSquares(-3, 5, true, true));
        Assert.Equal(4, Tools.CountSquares(3, 3, false, false));
    }

    [Fact]
    public unsafe void CountHexesFindsTheNearestCenter()
    {
        float x, y;
        // x and y receive the nearest hex centre, here (0, 3).
        Assert.Equal(3, Tools.CountHexes(0.1f, 3.1f, false, &x, &y));
        Assert.Equal(0f, x);
        Assert.Equal(3f, y);
        // Column 3 sits half a row lower: (3, 2) is at (2.598, 1.5), three hexes away.
        Assert.Equal(3, Tools.CountHexes(2.6f, 1.4f, false, &x, &y));
        Assert.Equal(1.5f, y);
        // Null pointers skip the centre output and return only the count.
        Assert.Equal(5, Tools.CountHexes(2.6f, 3.6f, false, null, null));
        // The true flag gives the same count as the false case with the axes swapped.
        Assert.Equal(3, Tools.CountHexes(3.1f, 0.1f, true, null, null));
        // Left or up counts as right or down: (-3, -1) is three hexes away, (1, -1) two.
        Assert.Equal(3, Tools.CountHexes(-2.6f, -1.4f, false, null, null));
        Assert.Equal(2, Tools.CountHexes(0.87f, -1.5f, false, null, null));
        Assert.Equal(3, Tools.CountHexes(-3.1f, -0.1f, true, null, null));
    }

    [Fact]
    public void ToSingleTakesCommaOrPoint()
    {
        Assert.Equal(1.5f, Tools.ToSingle("1,5"));
        Assert.Equal(2.25f, Tools.ToSingle("2.25"));
        Assert.Equal(-0.5f, Tools.ToSingle("-0.5"));
    }

    [Fact]
    public void AddToChatControlDropsTheBoldMarker()
    {
        RichTextBox box = new RichTextBox();
        Tools.AddToChatControl(box, "plain");
        // The [b] marker is removed and the text after it is bold: characters 8 to 12, "Timer",
        // are bold, while "plain" is not.
        Tools.AddToChatControl(box, "* [b]Timer 'Bless' just expired");
        Assert.Equal("plain\n* Timer 'Bless' just expired\n", box.Text);
        box.Select(0, 5);
        Assert.False(box.SelectionFont.Bold);
        box.Select(8, 5);
        Assert.True(box.SelectionFont.Bold);
    }
}
