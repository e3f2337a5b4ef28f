/*
 * Each test builds the band window in the constructor and opens one RunCatch capture through Run,
 * with an action that drags, clicks or presses keys on the overlay. It then checks the returned
 * image, rectangle or list against the band colours and Region's coordinates. Values that exist
 * only while the overlay is open are copied into locals inside the action and asserted afterwards.
 * The tests share the settings file and the RunCatch and StaticValue statics with the other
 * classes of the "Settings file" collection, so they do not run in parallel with them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CatchTools;
using Xunit;
using static TestSupport;

/// <summary>
/// The capture overlays, opened through RunCatch over a window of colour bands and driven with
/// mouse and key events raised through the forms' own handlers.
/// </summary>
[Collection("Settings file")]
public class CaptureTests : IDisposable
{
    // Bands of 100 px from x = 100: red, lime, blue, yellow, from y = 100 to 250.
    private static readonly Rectangle Region = new Rectangle(150, 130, 200, 120);
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly Form bands;

    public CaptureTests()
    {
        // Cleared so that a mode left by another test does not carry over into these captures.
        RunCatch.R_Status = "";
        new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero);
        bands = ShowScene(new Form(), g =>
        {
            // The bands start at the window's y 0, which is screen y 100. The text is drawn at
            // scene y 180 (screen 280), below Region.
            Bands(g, 0, 150);
            g.DrawString("Hello capture 123", new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 10, 180);
        });
    }

    public void Dispose()
    {
        bands.Dispose();
        settings.Dispose();
    }

    /// <summary>The region starts 50 px into the red band.</summary>
    private static void DragRegion(Form area)
    {
        // Region.Right and Region.Bottom are 350 and 250, one past the last pixel; the captures
        // below differ in whether they count that end point.
        Drag(area, Region.Location, new Point(Region.Right, Region.Bottom));
    }

    [Fact]
    public void QuickCatch_DragReturnsTheRegionsPixels()
    {
        Image image = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).QuickCatch(), DragRegion);
        AssertBands(image, Region.Size, 60);
        // The capture flag is expected to be cleared once the overlay has closed.
        Assert.False(StaticValue.isCatchScreen);
    }

    [Fact]
    public void QuickRectCatch_ReturnsTheRegionOnTheScreen()
    {
        Rectangle rectangle = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).QuickRectCatch(), DragRegion);
        // The rectangle includes the end point, giving 201 x 121 for a drag of 200 x 120.
        Assert.Equal(new Rectangle(150, 130, 201, 121), rectangle);
    }

    [Fact]
    public void Catch_ShowsToolbarAndOcrPanel_DrawingUndoRedo_PanelChoiceEnds()
    {
        RunCatch runCatch = new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero);
        int[] counts = new int[3];
        Image image = Run(() => runCatch.Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            DragRegion(area);
            Assert.True(area.toolspanel.Visible);
            Assert.True(area.OcrBtn.Visible);
            // A red rectangle with the rectangle tool, then undo and redo.
            Press(area.DrawRectangle);
            Press(area.Rectangle1);
            Drag(area, new Point(160, 140), new Point(240, 210));
            // The counts after drawing, undo and redo are the capture's own object plus the
            // rectangle, then the capture alone, then both again.
            counts[0] = area.GraphicsList.Count;
            Key(area, Keys.Control | Keys.Z);
            counts[1] = area.GraphicsList.Count;
            Key(area, Keys.Control | Keys.Y);
            counts[2] = area.GraphicsList.Count;
            // The panel's second choice ends the capture and sets OCRresult to the table mode.
            Click(area.listButton2);
        });
        Assert.Equal(new[] { 2, 1, 2 }, counts);
        Assert.Equal("表格识别", runCatch.OCRresult);
        AssertBands(image, Region.Size, 60);
        // The drawn rectangle starts at (10, 10) in the image, since the drag began at (160, 140)
        // and Region at (150, 130); (10, 40) lies on its left edge.
        Assert.Equal(CustomColor.red.ToArgb(), ((Bitmap)image).GetPixel(10, 40).ToArgb());
    }

    [Fact]
    public void Catch_RightClickOutsideResets_EscapeCancels()
    {
        bool reset = false;
        Image image = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            DragRegion(area);
            // A right-button release at (700, 500), outside Region, is expected to clear the
            // selection, hide the toolbar and return to auto-draw.
            Mouse(area, "OnMouseUp", MouseButtons.Right, new Point(700, 500));
            reset = area.GetCatch() == null && !area.toolspanel.Visible && area.isAutoDraw;
            Key(area, Keys.Escape);
        });
        Assert.True(reset);
        Assert.Null(image);
    }

    [Fact]
    public void QuickCatch_MagnifierColour_C_CopiesItsHex()
    {
        Image image = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).QuickCatch(false), form =>
        {
            // (120, 120) is in the red band; Refresh makes the magnifier paint there before C is
            // pressed.
            Mouse(form, "OnMouseMove", MouseButtons.None, new Point(120, 120));
            form.Refresh();
            Key(form, Keys.C);
        });
        // Copying the colour ends the capture without a region, so no image is returned.
        Assert.Null(image);
        Assert.Equal("#FF0000", Clipboard.GetText());
    }

    [Fact]
    public void MultiCatchImages_ReturnsOneImagePerMark()
    {
        List<Image> images = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).MultiCatchImages(), form =>
        {
            Drag(form, new Point(110, 110), new Point(150, 140));
            Drag(form, new Point(310, 110), new Point(390, 170));
            Key(form, Keys.Enter);
        });
        Assert.Equal(2, images.Count);
        // Marks include both end pixels, so 110 to 150 gives a width of 41 and each image can be
        // picked by width; the second mark lies in the blue band, which starts at x 300.
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)images.Single(i => i.Width == 41)).GetPixel(20, 15).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)images.Single(i => i.Width == 81)).GetPixel(40, 30).ToArgb());
    }

    [Fact]
    public void ColumnImages_DragsMarkColumns_EnterGivesTheirCropsLeftToRight()
    {
        bool shown = false;
        List<Image> images = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).ColumnImages(), form =>
        {
            Drag(form, new Point(310, 110), new Point(390, 170));
            Drag(form, new Point(110, 110), new Point(150, 140));
            // The columns are drawn on the overlay: their tinted fill over the red band.
            form.Refresh();
            using (Bitmap drawn = new Bitmap(1, 60))
            {
                // Copies a 1 x 60 strip from screen (130, 125). Its top pixel lies in the first
                // column (y 110 to 140) and its bottom one at y 180 on the plain red band, so they
                // differ only if the column's fill is drawn.
                using (Graphics g = Graphics.FromImage(drawn)) g.CopyFromScreen(new Point(130, 125), Point.Empty, drawn.Size);
                shown = drawn.GetPixel(0, 0).ToArgb() != drawn.GetPixel(0, 55).ToArgb();
            }
            Key(form, Keys.Enter);
        });
        Assert.True(shown);
        // Columns come back left to right although the right one was dragged first, and their
        // crops leave out the end pixels: 40 and 80 wide, not 41 and 81.
        Assert.Equal(new[] { 40, 80 }, images.Select(i => i.Width));
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)images[0]).GetPixel(20, 15).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)images[1]).GetPixel(40, 30).ToArgb());
    }
}
