using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CatchTools;
using CatchTools.PasteFm;
using Xunit;

/// <summary>
/// The overlay's output and editing jobs, opened through RunCatch.Catch over a window of colour
/// bands that is also the main window, and driven through the overlay's own handlers.
/// </summary>
[Collection("Settings file")]
public class OverlayToolsTests : IDisposable
{
    /// <summary>
    /// Bands of 100 px from x = 100: red, lime, blue, yellow, from y = 100 to 250. Keeps the
    /// wParam of every message 786 it is sent.
    /// </summary>
    private class MainWindow : Form
    {
        public readonly List<int> Messages = new List<int>();

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 786)
            {
                Messages.Add(m.WParam.ToInt32());
            }
            base.WndProc(ref m);
        }
    }

    // The capture (150,130)-(350,250), 200 x 120; a shape drawn from (260,140) has its left edge in the lime band.
    private static readonly Point Origin = new Point(150, 130);
    private readonly MainWindow main;

    static OverlayToolsTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ocr-capture-tests") + "/";
        VelnoVel.SaveDataInit.GifTextDataPath = dir;
        VelnoVel.SaveDataInit.DataPath = dir + "Data";
        VelnoVel.SaveDataInit.Datatemp = dir + "Datatemp";
    }

    public OverlayToolsTests()
    {
        RunCatch.R_Status = "";
        StaticValue.isCatchScreen = false;
        main = new MainWindow { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 400, 300), FormBorderStyle = FormBorderStyle.None, TopMost = true };
        main.Paint += (s, e) =>
        {
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
            for (int i = 0; i < 4; i++)
            {
                using (Brush brush = new SolidBrush(colors[i])) e.Graphics.FillRectangle(brush, i * 100, 0, 100, 150);
            }
        };
        main.Show();
        for (int i = 0; i < 10; i++)
        {
            main.Refresh();
            Application.DoEvents();
            System.Threading.Thread.Sleep(30);
        }
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.OfType<FmScreenPaste>().ToList()) form.Close();
        main.Dispose();
        StaticValue.isCatchScreen = false;
    }

    /// <summary>
    /// Runs Catch; once the overlay shows, the region is dragged and the step acts on it. A save
    /// dialog is answered with the path given. After 20 s every overlay and dialog is closed.
    /// </summary>
    private Image Catch(Action<DrawArea> step, out string flag, string savePath = null, int right = 350)
    {
        bool acted = false;
        // The dialog opens inside the step, while the step's own timer is busy.
        using (Timer answer = new Timer { Interval = 100 })
        using (Timer timer = new Timer { Interval = 100 })
        using (Timer watchdog = new Timer { Interval = 20000 })
        {
            answer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("CommonDialog"));
                if (dialog != null && savePath != null)
                {
                    All(dialog).OfType<ComboBox>().First(c => c.Text.StartsWith(StaticValue.CatchName + "_")).Text = savePath;
                    All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    savePath = null;
                }
            };
            timer.Tick += (s, e) =>
            {
                DrawArea area = Application.OpenForms.OfType<DrawArea>().FirstOrDefault(f => f.Visible);
                if (area != null && !acted)
                {
                    acted = true;
                    Drag(area, Origin, new Point(right, 250));
                    step(area);
                }
            };
            watchdog.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is DrawArea || f.GetType().FullName.Contains("CommonDialog")).ToList()) f.Close();
            };
            answer.Start();
            timer.Start();
            watchdog.Start();
            Image image = new RunCatch(Color.Blue, main.Handle, main.Handle).Catch(true, out flag);
            Assert.True(acted);
            return image;
        }
    }

    private static IEnumerable<Control> All(Control control)
    {
        foreach (Control child in control.Controls)
        {
            yield return child;
            foreach (Control grandchild in All(child)) yield return grandchild;
        }
    }

    private static void Mouse(Control control, string handler, MouseButtons button, Point p)
    {
        control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
            .Invoke(control, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
    }

    /// <summary>
    /// A press on a toolbar or options bar button.
    /// </summary>
    private static void Press(Control button)
    {
        Mouse(button, "OnMouseDown", MouseButtons.Left, new Point(5, 5));
    }

    private static void Drag(DrawArea area, Point from, Point to)
    {
        Mouse(area, "OnMouseMove", MouseButtons.None, from);
        Mouse(area, "OnMouseDown", MouseButtons.Left, from);
        Mouse(area, "OnMouseMove", MouseButtons.Left, to);
        Mouse(area, "OnMouseUp", MouseButtons.Left, to);
    }

    private static void Key(DrawArea area, Keys keys)
    {
        area.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(area, new object[] { new KeyEventArgs(keys) });
    }

    /// <summary>
    /// A blue rectangle of width 3 from (260,140) to (340,210).
    /// </summary>
    private static void DrawBlueRectangle(DrawArea area)
    {
        Press(area.DrawRectangle);
        Press(area.Rectangle3);
        Press(area.Ellipse3);
        Drag(area, new Point(260, 140), new Point(340, 210));
    }

    /// <summary>
    /// The left edge of the shape drawn from (260,140), in the output image.
    /// </summary>
    private static Color EdgePixel(Image image)
    {
        return ((Bitmap)image).GetPixel(260 - Origin.X, 175 - Origin.Y);
    }

    private static Image ClipboardFileImage()
    {
        string file = Assert.Single((string[])Clipboard.GetDataObject().GetData(DataFormats.FileDrop));
        return RunCatch.ReadImageFile(file.Replace('\\', '/'));
    }

    [Fact]
    public void CtrlS_SaveDialog_WritesTheAnnotatedCaptureAsBmp()
    {
        // The dialog opens on an empty folder: Mono's dialog deadlocks when it is closed while
        // it still makes thumbnails of the images in its folder.
        string dir = Path.Combine(Path.GetTempPath(), "ocr-overlay-save");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "saved.bmp");
        Image image = Catch(area =>
        {
            DrawBlueRectangle(area);
            area.saveFileDialog1.InitialDirectory = dir;
            Key(area, Keys.Control | Keys.S);
        }, out string flag, path);
        Assert.Null(image);
        Assert.Equal("BM", new string(File.ReadAllBytes(path).Take(2).Select(b => (char)b).ToArray()));
        using (Bitmap saved = new Bitmap(path))
        {
            Assert.Equal(new Size(200, 120), saved.Size);
            Assert.Equal(CustomColor.blue.ToArgb(), EdgePixel(saved).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), saved.GetPixel(265 - Origin.X, 175 - Origin.Y).ToArgb());
        }
        // Mono's dialogs reopen on this folder: it is left empty.
        File.Delete(path);
    }

    [Fact]
    public void UndoRedoButtons_BringBackADeletedShapeAndDeleteItAgain()
    {
        List<int> counts = new List<int>();
        Catch(area =>
        {
            DrawBlueRectangle(area);
            counts.Add(area.GraphicsList.Count);
            Key(area, Keys.Delete);
            counts.Add(area.GraphicsList.Count);
            // The first undo takes back the state recorded after the deletion.
            Press(area.DrawUndo);
            Press(area.DrawUndo);
            counts.Add(area.GraphicsList.Count);
            Press(area.DrawRedo);
            Press(area.DrawRedo);
            counts.Add(area.GraphicsList.Count);
            Key(area, Keys.Escape);
        }, out string flag);
        Assert.Equal(new[] { 2, 1, 2, 1 }, counts);
    }

    [Fact]
    public void ColourPicker_TheClickedColourDrawsTheNextEllipse()
    {
        Image image = Catch(area =>
        {
            Press(area.DrawEllipse);
            Press(area.Ellipse3);
            // 取色器, then a click on the red band.
            Press(area.ShowCross);
            Mouse(area, "OnMouseMove", MouseButtons.None, new Point(120, 120));
            Mouse(area, "OnMouseDown", MouseButtons.Left, new Point(120, 120));
            Mouse(area, "OnMouseUp", MouseButtons.Left, new Point(120, 120));
            Drag(area, new Point(260, 140), new Point(340, 210));
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(area.listButton1, new object[] { EventArgs.Empty });
        }, out string flag);
        Assert.Equal(Color.Red.ToArgb(), CustomColor.Custom.ToArgb());
        Color edge = EdgePixel(image);
        Assert.True(edge.R > 200 && edge.G < 60 && edge.B < 60, edge.ToString());
    }

    [Fact]
    public void Enter_CopiesTheAnnotatedCaptureAsAFileOnTheClipboard()
    {
        Image image = Catch(area =>
        {
            DrawBlueRectangle(area);
            Key(area, Keys.Enter);
        }, out string flag);
        Assert.Null(image);
        Image copied = ClipboardFileImage();
        Assert.Equal(new Size(200, 120), copied.Size);
        Assert.Equal(CustomColor.blue.ToArgb(), EdgePixel(copied).ToArgb());
    }

    [Fact]
    public void CopyWithShadow_WidensTheImageAndTellsTheMainWindow()
    {
        Catch(area =>
        {
            DrawBlueRectangle(area);
            Press(area.DrawCopyshadow);
        }, out string flag);
        Assert.Contains(1002, main.Messages);
        Image copied = ClipboardFileImage();
        Assert.Equal(new Size(220, 140), copied.Size);
        // The capture is drawn at (10, 8) inside the shadow.
        Assert.Equal(CustomColor.blue.ToArgb(), ((Bitmap)copied).GetPixel(260 - Origin.X + 10, 175 - Origin.Y + 8).ToArgb());
    }

    [Fact]
    public void CtrlT_PinsTheAnnotatedCaptureOverItsPlace()
    {
        Catch(area =>
        {
            DrawBlueRectangle(area);
            Key(area, Keys.Control | Keys.T);
        }, out string flag);
        FmScreenPaste pinned = Assert.Single(Application.OpenForms.OfType<FmScreenPaste>());
        Assert.True(pinned.Visible);
        Assert.True(pinned.Bounds.Contains(new Rectangle(Origin, new Size(200, 120))), pinned.Bounds.ToString());
        DSkin.DirectUI.DuiPictureBox picture = (DSkin.DirectUI.DuiPictureBox)typeof(FmScreenPaste)
            .GetField("duiPictureBox1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pinned);
        Assert.Equal(CustomColor.blue.ToArgb(), EdgePixel(picture.Image).ToArgb());
    }

    [Fact]
    public void Toolbar_FirstShownRightAlignedUnderTheCapture_OverlayCoversTheScreen()
    {
        Rectangle toolbar = Rectangle.Empty;
        Size client = Size.Empty;
        Catch(area =>
        {
            toolbar = area.toolspanel.Bounds;
            client = area.ClientSize;
            Key(area, Keys.Escape);
        }, out string flag, right: 1000);
        Assert.Equal(1000, toolbar.Right);
        Assert.True(toolbar.Top > 250);
        Assert.Equal(SystemInformation.VirtualScreen.Size, client);
    }

    [Theory]
    [InlineData("DrawUpload", "上传", true)]
    [InlineData("DrawChanel", "", false)]
    public void UploadReturnsTheImageWithItsFlag_CloseReturnsNothing(string button, string expectedFlag, bool returnsImage)
    {
        Image image = Catch(area =>
        {
            DrawBlueRectangle(area);
            Press((Control)typeof(DrawArea).GetField(button).GetValue(area));
        }, out string flag);
        Assert.Equal(expectedFlag, flag);
        Assert.Equal(returnsImage, image != null);
        if (returnsImage)
        {
            Assert.Equal(CustomColor.blue.ToArgb(), EdgePixel(image).ToArgb());
        }
    }
}
