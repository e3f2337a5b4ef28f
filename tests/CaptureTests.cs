using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CatchTools;
using Xunit;

/// <summary>
/// The capture overlays, opened through RunCatch over a window of colour bands and driven with
/// mouse and key events raised through the forms' own handlers. The collection keeps them apart
/// from the other tests that open overlays or change the settings file's path.
/// </summary>
[Collection("Settings file")]
public class CaptureTests : IDisposable
{
    // Bands of 100 px from x = 100: red, lime, blue, yellow, from y = 100 to 250.
    private static readonly Rectangle Region = new Rectangle(150, 130, 200, 120);
    private readonly Form bands;

    static CaptureTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ocr-capture-tests") + "/";
        VelnoVel.SaveDataInit.GifTextDataPath = dir;
        VelnoVel.SaveDataInit.DataPath = dir + "Data";
        VelnoVel.SaveDataInit.Datatemp = dir + "Datatemp";
    }

    public CaptureTests()
    {
        RunCatch.R_Status = "";
        new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero);
        bands = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 400, 300), FormBorderStyle = FormBorderStyle.None, TopMost = true };
        bands.Paint += (s, e) =>
        {
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
            for (int i = 0; i < 4; i++)
            {
                using (Brush brush = new SolidBrush(colors[i])) e.Graphics.FillRectangle(brush, i * 100, 0, 100, 150);
            }
            e.Graphics.DrawString("Hello capture 123", new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 10, 180);
        };
        bands.Show();
        for (int i = 0; i < 10; i++)
        {
            bands.Refresh();
            Application.DoEvents();
            System.Threading.Thread.Sleep(30);
        }
    }

    public void Dispose()
    {
        bands.Dispose();
    }

    /// <summary>
    /// Runs the entry; each step acts on the next overlay dialog (DrawArea, OCRTransformation)
    /// once it is shown. After 20 s every such dialog is closed, so a stuck step cannot hang.
    /// </summary>
    private static T Run<T>(Func<T> entry, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Form acted = null;
        using (Timer timer = new Timer { Interval = 100 })
        using (Timer watchdog = new Timer { Interval = 20000 })
        {
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && (f is DrawArea || f is OCRTransformation));
                if (top != null && top != acted && queue.Count > 0)
                {
                    acted = top;
                    queue.Dequeue()(top);
                }
            };
            watchdog.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is DrawArea || f is OCRTransformation).ToList()) f.Close();
            };
            timer.Start();
            watchdog.Start();
            T result = entry();
            Assert.Empty(queue);
            return result;
        }
    }

    private static void Raise(Control control, string handler, EventArgs args)
    {
        control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
            .Invoke(control, new object[] { args });
    }

    private static void Mouse(Control control, string handler, MouseButtons button, Point p, int clicks = 1)
    {
        Raise(control, handler, new MouseEventArgs(button, clicks, p.X, p.Y, 0));
    }

    private static void Drag(Form area, Point from, Point to)
    {
        Mouse(area, "OnMouseMove", MouseButtons.None, from);
        Mouse(area, "OnMouseDown", MouseButtons.Left, from);
        Mouse(area, "OnMouseMove", MouseButtons.Left, to);
        Mouse(area, "OnMouseUp", MouseButtons.Left, to);
    }

    private static void DragRegion(Form area)
    {
        Drag(area, Region.Location, new Point(Region.Right, Region.Bottom));
    }

    private static void Key(Form form, Keys keys)
    {
        Raise(form, "OnKeyDown", new KeyEventArgs(keys));
    }

    /// <summary>
    /// The region starts 50 px into the red band: red, lime and blue lie 100 px apart in it.
    /// </summary>
    private static void AssertRegionPixels(Image image, Size size)
    {
        Bitmap bitmap = Assert.IsType<Bitmap>(image);
        Assert.Equal(size, bitmap.Size);
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(25, 60).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(125, 60).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(175, 60).ToArgb());
    }

    [Fact]
    public void QuickCatch_DragReturnsTheRegionsPixels()
    {
        Image image = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).QuickCatch(), DragRegion);
        AssertRegionPixels(image, Region.Size);
        Assert.False(StaticValue.isCatchScreen);
    }

    [Fact]
    public void QuickRectCatch_ReturnsTheRegionOnTheScreen()
    {
        Rectangle rectangle = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).QuickRectCatch(), DragRegion);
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
            Mouse(area.DrawRectangle, "OnMouseDown", MouseButtons.Left, new Point(5, 5));
            Mouse(area.Rectangle1, "OnMouseDown", MouseButtons.Left, new Point(5, 5));
            Drag(area, new Point(160, 140), new Point(240, 210));
            counts[0] = area.GraphicsList.Count;
            Key(area, Keys.Control | Keys.Z);
            counts[1] = area.GraphicsList.Count;
            Key(area, Keys.Control | Keys.Y);
            counts[2] = area.GraphicsList.Count;
            Raise(area.listButton2, "OnClick", EventArgs.Empty);
        });
        Assert.Equal(new[] { 2, 1, 2 }, counts);
        Assert.Equal("表格识别", runCatch.OCRresult);
        AssertRegionPixels(image, Region.Size);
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
            Mouse(form, "OnMouseMove", MouseButtons.None, new Point(120, 120));
            form.Refresh();
            Key(form, Keys.C);
        });
        Assert.Null(image);
        Assert.Equal("#FF0000", Clipboard.GetText());
    }

    [Fact]
    public void OCRCatch_StraighteningDialogReturnsTheRegion()
    {
        Image image = Run(() => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).OCRCatch(), DragRegion, form => Key(form, Keys.Enter));
        AssertRegionPixels(image, new Size(201, 121));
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
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)images.Single(i => i.Width == 41)).GetPixel(20, 15).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)images.Single(i => i.Width == 81)).GetPixel(40, 30).ToArgb());
    }
}
