using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CatchTools;
using CatchTools.PasteFm;
using Xunit;
using static TestSupport;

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
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly MainWindow main;

    public OverlayToolsTests()
    {
        RunCatch.R_Status = "";
        StaticValue.isCatchScreen = false;
        main = ShowScene(new MainWindow(), g => Bands(g, 0, 150));
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.OfType<FmScreenPaste>().ToList()) form.Close();
        main.Dispose();
        StaticValue.isCatchScreen = false;
        settings.Dispose();
    }

    /// <summary>
    /// Runs Catch; once the overlay shows, the region is dragged and the step acts on it. After
    /// 20 s every overlay and dialog is closed.
    /// </summary>
    private Image Catch(Action<DrawArea> step, out string flag, int right = 350)
    {
        string taken = null;
        Image image = Run(() => new RunCatch(Color.Blue, main.Handle, main.Handle).Catch(true, out taken), form =>
        {
            DrawArea area = (DrawArea)form;
            Drag(area, Origin, new Point(right, 250));
            step(area);
        });
        flag = taken;
        return image;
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
        return new Bitmap(new MemoryStream(File.ReadAllBytes(file.Replace('\\', '/'))));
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
            using (SaveAs(path))
            {
                Key(area, Keys.Control | Keys.S);
            }
        }, out string flag);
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
            Click(area.listButton1);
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
        Bitmap shadowed = (Bitmap)copied;
        Assert.Equal(CustomColor.blue.ToArgb(), shadowed.GetPixel(260 - Origin.X + 10, 175 - Origin.Y + 8).ToArgb());
        // The shadow frame's 9-slice edges are stretched along the image, so 3 px in from the
        // outside every edge is as dark as the corner.
        byte corner = shadowed.GetPixel(3, 3).A;
        Assert.InRange(corner, (byte)1, (byte)254);
        Assert.Equal(new[] { corner, corner, corner, corner },
            new[] { shadowed.GetPixel(110, 3).A, shadowed.GetPixel(3, 70).A, shadowed.GetPixel(216, 70).A, shadowed.GetPixel(110, 136).A });
    }

    // Each drawing tool leaves its mark on the output where it is dragged across the lime and
    // blue bands: colours that neither band has.
    [Theory]
    [InlineData("DrawPolygon")]
    [InlineData("DrawLine")]
    [InlineData("DrawArrow")]
    [InlineData("DrawRectangleFill")]
    [InlineData("DrawHighlight")]
    [InlineData("DrawMosaic")]
    [InlineData("DrawGaus")]
    public void DrawingTool_MarksTheCaptureWhereItIsDragged(string tool)
    {
        Rectangle dragged = new Rectangle(275, 150, 60, 50);
        Image image = Catch(area =>
        {
            Press(Field<Control>(area, tool));
            Point end = new Point(dragged.Right, dragged.Bottom);
            Mouse(area, "OnMouseMove", MouseButtons.None, dragged.Location);
            Mouse(area, "OnMouseDown", MouseButtons.Left, dragged.Location);
            Mouse(area, "OnMouseMove", MouseButtons.Left, end);
            // As during a user's drag, the overlay paints before the button is let go (an arrow
            // takes its size from painting).
            area.Refresh();
            Mouse(area, "OnMouseUp", MouseButtons.Left, end);
            Press(area.DrawUpload);
        }, out string flag);
        Bitmap bitmap = Assert.IsType<Bitmap>(image);
        int marked = 0;
        for (int x = dragged.Left; x <= dragged.Right; x++)
            for (int y = dragged.Top; y <= dragged.Bottom; y++)
            {
                int c = bitmap.GetPixel(x - Origin.X, y - Origin.Y).ToArgb();
                if (c != Color.Lime.ToArgb() && c != Color.Blue.ToArgb()) marked++;
            }
        Assert.True(marked > 20, marked + " pixels marked");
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
        DSkin.DirectUI.DuiPictureBox picture = Field<DSkin.DirectUI.DuiPictureBox>(pinned, "duiPictureBox1");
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
            Press(Field<Control>(area, button));
        }, out string flag);
        Assert.Equal(expectedFlag, flag);
        Assert.Equal(returnsImage, image != null);
        if (returnsImage)
        {
            Assert.Equal(CustomColor.blue.ToArgb(), EdgePixel(image).ToArgb());
        }
    }
}
