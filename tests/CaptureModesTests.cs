/*
 * Each test calls Run with a RunCatch capture method and an action that drives the overlay it
 * opens, copies whatever exists only on the live form into locals, and asserts on those and on the
 * returned result afterwards. The capture and the tests share static state: RunCatch.R_Status
 * chooses the mode, while RunCatch.ResultImages and StaticValue hold results. They also share the
 * settings file that SettingsFolder provides and that Written reads back. R_Status is cleared
 * before and after each test so that a mode set in one does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CatchTools;
using CatchTools.PasteFm;
using Newtonsoft.Json;
using VelnoVel;
using Xunit;
using static TestSupport;

/// <summary>
/// The capture modes RunCatch opens, driven through the windows' own mouse and key handlers over a
/// scene window: the straightening and pin modes, the upload flag, the advanced mode's column,
/// perspective, table and line-removal tools, the multi bar, the cross capture, the GIF entry and
/// the overlay keys.
/// </summary>
[Collection("Settings file")]
public class CaptureModesTests : IDisposable
{
    // The scene lies at (100, 100), 400 x 300, on the screen, which is where the overlay's client
    // area starts: a ruled 2 x 2 table (rulings at x 120/220/320, y 120/160/200, a dark square in
    // its first cell), three columns of "characters" (black, navy, maroon at x 360/405/450) and,
    // from y 300 on, bands of red, lime, blue and yellow 100 px wide.
    private static readonly Color[] ColumnColors = { Color.Black, Color.Navy, Color.Maroon };
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly Form scene;

    public CaptureModesTests()
    {
        RunCatch.R_Status = "";
        // Scene coordinates are 100 less than screen ones. The rulings at scene x 20/120/220 and y
        // 20/60/100 become screen 120/220/320 and 120/160/200, and the square at (40, 30) covers
        // screen (140, 130) to (150, 140).
        scene = ShowScene(new Form { BackColor = Color.White }, g =>
        {
            using (Pen pen = new Pen(Color.Black, 2))
            {
                for (int i = 0; i < 3; i++)
                {
                    g.DrawLine(pen, 20 + i * 100, 20, 20 + i * 100, 100);
                    g.DrawLine(pen, 20, 20 + i * 40, 220, 20 + i * 40);
                }
            }
            g.FillRectangle(Brushes.Black, 40, 30, 10, 10);
            // Each column is two 4 px strokes 8 px apart at scene x 260, 305 and 350 (screen 360,
            // 405, 450), repeated at tops 20, 50, 80 and 110, so the ink runs from screen y 120 to
            // 232.
            for (int k = 0; k < 3; k++)
            {
                using (Brush ink = new SolidBrush(ColumnColors[k]))
                {
                    for (int top = 20; top < 140; top += 30)
                    {
                        g.FillRectangle(ink, 260 + k * 45, top, 4, 22);
                        g.FillRectangle(ink, 268 + k * 45, top, 4, 22);
                    }
                }
            }
            // Scene y 200 is screen y 300, where the bands begin.
            Bands(g, 200, 100);
        });
    }

    public void Dispose()
    {
        scene.Dispose();
        RunCatch.R_Status = "";
        settings.Dispose();
    }

    private static RunCatch Catcher()
    {
        return new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>Over the bands, from 50 px into the red one.</summary>
    private static void DragBands(Form area)
    {
        // The drag ends 200 px right and 70 px down, in the blue band. Captures report this as 201
        // x 71 or 200 x 70, depending on whether they count the end pixel.
        Drag(area, new Point(150, 310), new Point(350, 380));
    }

    private static SaveStatus.OCRPlus Written()
    {
        // Deserialises the file at SaveDataInit.Datatemp itself, so assertions see what was
        // written to disk.
        return JsonConvert.DeserializeObject<SaveStatus.Root>(File.ReadAllText(SaveDataInit.Datatemp)).OCRPlus;
    }

    private static bool Holds(Image image, Color color)
    {
        // Uses an exact ARGB match over every pixel, so blended edge pixels never count; an empty
        // image gives false, and an image that is not a Bitmap makes the cast throw.
        Bitmap b = (Bitmap)image;
        for (int y = 0; y < b.Height; y++)
            for (int x = 0; x < b.Width; x++)
                if (b.GetPixel(x, y).ToArgb() == color.ToArgb()) return true;
        return false;
    }

    [Fact]
    public void QuickCatch_TabDuringTheDrag_StraightensTheRegionSoFar()
    {
        Image image = Run(() => Catcher().QuickCatch(), area =>
        {
            // The move before the press sets the pointer position. Tab arrives while the left
            // button is still down, before any mouse-up, so only the region dragged so far is
            // straightened, and Enter accepts the straightening dialog.
            Mouse(area, "OnMouseMove", MouseButtons.None, new Point(150, 310));
            Mouse(area, "OnMouseDown", MouseButtons.Left, new Point(150, 310));
            Mouse(area, "OnMouseMove", MouseButtons.Left, new Point(350, 380));
            Key(area, Keys.Tab);
        }, dialog => Key(dialog, Keys.Enter));
        // The 200 x 70 drag gives 201 x 71 here, because both end pixels are included.
        AssertBands(image, new Size(201, 71), 30);
    }

    [Fact]
    public void OCRCatch_InPasteMode_PinsTheStraightenedImageAtItsCorner()
    {
        // This R_Status makes OCRCatch also pin the straightened image in an FmScreenPaste window.
        RunCatch.R_Status = "粘贴图片";
        Image image = Run(() => Catcher().OCRCatch(), DragBands, dialog => Key(dialog, Keys.Enter));
        FmScreenPaste pin = Application.OpenForms.OfType<FmScreenPaste>().Single();
        try
        {
            object picture = Field<object>(pin, "duiPictureBox1");
            Assert.Same(image, picture.GetType().GetProperty("Image").GetValue(picture));
            // The pin stands 4 px up and left of the drag start (150, 310).
            Assert.Equal(new Point(146, 306), pin.Location);
            AssertBands(image, new Size(201, 71), 30);
        }
        finally
        {
            pin.Dispose();
        }
    }

    [Fact]
    public void Advanced_ToolsShown_ColumnsAutoDetected_DirectionSavedAndKept_ResultImagesInThatOrder()
    {
        // The direction is saved before the overlay opens so that the column guide must show it on
        // opening. Clicking ColumnGuid later flips it, and the flipped value is the one written.
        ChangeSettings(root => root.OCRPlus.LeftorRight = "从右向左");
        RunCatch.R_Status = "高级识别";
        string opened = null;
        bool tools = false;
        Image image = Run(() => Catcher().Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            // The drag covers all three columns (screen x 360 to 475) and the full height of their
            // ink (y 120 to 232).
            Drag(area, new Point(350, 110), new Point(480, 250));
            opened = area.ColumnGuid.Text;
            tools = area.DrawColumn.Visible && area.DrawMagic.Visible && area.DrawTable.Visible;
            Press(area.DrawColumn);
            Click(area.ColumnDraw);
            Click(area.ColumnGuid);
            Click(area.ColumnOCR);
        });
        // Column OCR ends the capture without an image: the crops go to RunCatch.ResultImages, and
        // R_Status names the column mode.
        Assert.Null(image);
        Assert.Equal("竖排识别增强", RunCatch.R_Status);
        Assert.True(tools);
        Assert.Equal("从右向左", opened);
        Assert.Equal("从左向右", Written().LeftorRight);
        Assert.Equal(3, RunCatch.ResultImages.Count);
        // With the direction now left to right, the crops come in screen order: black, navy,
        // maroon.
        for (int k = 0; k < 3; k++)
        {
            Assert.True(Holds(RunCatch.ResultImages[k], ColumnColors[k]), "column " + k);
        }
    }

    [Fact]
    public void Advanced_PerspectiveCorners_AreStraightenedIntoTheBackground()
    {
        RunCatch.R_Status = "高级识别";
        Rectangle straightened = Rectangle.Empty;
        Color outside = Color.Empty;
        Point[] shown = null, used = null;
        Image image = Run(() => Catcher().Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            // The capture starts at (110, 110); the table's corners are (120, 120) and (320, 200).
            Drag(area, new Point(110, 110), new Point(330, 210));
            Press(area.DrawMagic);
            Point[] table = { new Point(120, 120), new Point(320, 120), new Point(320, 200), new Point(120, 200) };
            for (int i = 0; i < 4; i++)
            {
                // Each handle starts where the tool placed vertex i and is dragged onto the
                // matching table corner, clockwise from top left.
                Drag(area, StaticValue.drawMagic.vertex[i], table[i]);
            }
            // A corner dragged off the table and the drag undone.
            Drag(area, table[2], new Point(280, 170));
            Key(area, Keys.Control | Keys.Z);
            // Both the drawn shape and StaticValue's copy are read, to check that the undo reached
            // both.
            shown = area.GraphicsList.graphicsList.OfType<DrawMagic>().Single().vertex.ToArray();
            used = StaticValue.drawMagic.vertex.ToArray();
            Click(area.BtnOCRMagic);
            straightened = StaticValue.Catch_Rectangle;
            // (5, 5) lies outside the straightened table in the background image, which the
            // assertion below expects to be grey 222.
            outside = area.BackgroundImageEx.GetPixel(5, 5);
            Click(area.listButton1);
        });
        Assert.Equal(new[] { new Point(120, 120), new Point(320, 120), new Point(320, 200), new Point(120, 200) }, shown);
        Assert.Equal(shown, used);
        Assert.Equal(new Point(120, 120), straightened.Location);
        Assert.Equal(straightened.Size, image.Size);
        Assert.Equal(Color.FromArgb(222, 222, 222).ToArgb(), outside.ToArgb());
        Bitmap bitmap = (Bitmap)image;
        // Relative to the table's corner (120, 120), the dark square covers (20, 10) to (30, 20),
        // so (25, 15) is inside it and (60, 20) falls in the white cell.
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(25, 15).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(60, 20).ToArgb());
    }

    [Fact]
    public void Advanced_TableLines_AutoDrawn_ThenAddedMovedAndSplit()
    {
        RunCatch.R_Status = "高级识别";
        int[] counts = null;
        DrawObject middle = null, moved = null;
        Run(() => Catcher().Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            Drag(area, new Point(110, 110), new Point(330, 210));
            Press(area.DrawTable);
            Click(area.BtnDrawTable);
            List<DrawObject> lines = area.GraphicsList.graphicsList;
            // The capture's border and the table's three rulings each way.
            counts = new[] { lines.Where(o => o.NoteType == PictureBoxEx.PicType.LineX).Count(), lines.Where(o => o.NoteType == PictureBoxEx.PicType.LineY).Count(), 0 };
            Press(area.DrawLineX);
            Drag(area, new Point(140, 180), new Point(300, 180));
            counts[2] = lines.Where(o => o.NoteType == PictureBoxEx.PicType.LineX).Count();
            Press(area.DrawLineMove);
            // Grabbing at (260, 160) picks the ruling at y 160 and moves it down 10 px, keeping
            // its span from x 120 to 320.
            Drag(area, new Point(260, 160), new Point(260, 170));
            moved = lines.Where(o => o.NoteType == PictureBoxEx.PicType.LineX).Single(l => l.Rectangle.Y == 170);
            Press(area.DrawSplitLineX);
            // The split is dragged across the ruling at x 220, just below the line added at y 180.
            Drag(area, new Point(200, 190), new Point(240, 190));
            middle = lines.Where(o => o.NoteType == PictureBoxEx.PicType.LineY).Single(l => l.Rectangle.X == 220 && l.Rectangle.Y == 120);
            Key(area, Keys.Escape);
        });
        Assert.Equal(new[] { 5, 5, 6 }, counts);
        Assert.Equal(new Rectangle(120, 170, 200, 0), moved.Rectangle);
        // The ruling at x 220 now ends at the line added above the split.
        Assert.Equal(60, middle.Rectangle.Height);
    }

    [Fact]
    public void Advanced_LineRemovalAndBrightness_ShowAndAreWritten()
    {
        RunCatch.R_Status = "高级识别";
        Bitmap removed = null, brighter = null;
        string clear = null;
        Run(() => Catcher().Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            Drag(area, new Point(110, 110), new Point(330, 210));
            // The result is cloned at once so that the brightness change made next cannot alter
            // the pixels checked below.
            Click(area.clearlineBtn);
            removed = (Bitmap)area.ShowBitmap.Clone();
            clear = Written().Clear;
            area.trackBrightness.Value = 130;
            // Setting Value raises no mouse-up, so the handler that applies the brightness is
            // invoked by name with a left-button event.
            Call(area, "trackBrightness_MouseUp", area.trackBrightness, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            brighter = area.ShowBitmap;
            Key(area, Keys.Escape);
        });
        // In the capture (from 110, 110): a ruling at x 110, the dark square at (35, 25).
        Assert.Equal(Color.White.ToArgb(), removed.GetPixel(110, 30).ToArgb());
        // In screen terms the checked points are (220, 140) on the x 220 ruling, which must be
        // gone, and (145, 135) inside the square, whose ink is kept.
        Assert.Equal(Color.Black.ToArgb(), removed.GetPixel(35, 25).ToArgb());
        // Brightness 130 lifts the square's black to a red value between 20 and 40, while the
        // removed ruling stays white.
        Assert.InRange(brighter.GetPixel(35, 25).R, 20, 40);
        Assert.Equal(Color.White.ToArgb(), brighter.GetPixel(110, 30).ToArgb());
        Assert.Equal("恢复线条", clear);
        Assert.Equal(130, Written().Brightness);
    }

    [Fact]
    public void Multi_DeleteRenumbers_SaveWritesNumberedFiles_RecogniseReturnsTheMarks()
    {
        // Leftover files are deleted first, because the assertion below lists every file in the
        // folder.
        string dir = Path.Combine(Path.GetTempPath(), "ocr-capture-tests", "multi");
        Directory.CreateDirectory(dir);
        foreach (string old in Directory.GetFiles(dir)) File.Delete(old);
        string[] numbers = null;
        Action<Form> marks = area =>
        {
            // Places three 40 x 30 marks, one each in the red, lime and blue bands.
            foreach (int x in new[] { 110, 210, 310 })
            {
                Drag(area, new Point(x, 310), new Point(x + 40, 340));
            }
            Mouse(area, "OnMouseMove", MouseButtons.None, new Point(230, 325));
            // A click inside the lime mark selects it, and Delete removes it.
            Mouse(area, "OnMouseDown", MouseButtons.Left, new Point(230, 325));
            Mouse(area, "OnMouseUp", MouseButtons.Left, new Point(230, 325));
            Key(area, Keys.Delete);
            // Reads the labels of the two remaining marks; the expected "2" and "1" show they were
            // renumbered without the gap.
            numbers = ((DrawArea)area).GraphicsList.graphicsList.Select(o => o.Text).ToArray();
            // On an empty folder: Mono's dialog deadlocks when it is closed while it still makes
            // thumbnails of the images in its folder.
            ((DrawArea)area).saveFileDialog1.InitialDirectory = dir;
            // The files take shot.png's name plus a suffix and a number per mark, as the file
            // assertion below shows.
            using (SaveAs(Path.Combine(dir, "shot.png")))
            {
                Press(((DrawArea)area).P2_DrawSave);
            }
        };
        Run(() => { Catcher().MultiCatch(); return 0; }, marks);
        Assert.Equal(new[] { "2", "1" }, numbers);
        Assert.Equal(new[] { "shot_多区域_1.png", "shot_多区域_2.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        using (Bitmap first = new Bitmap(Path.Combine(dir, "shot_多区域_1.png")))
        using (Bitmap second = new Bitmap(Path.Combine(dir, "shot_多区域_2.png")))
        {
            // File 1 holds the red mark and file 2 the blue one, so the lime mark is the one that
            // was deleted.
            Assert.Equal(Color.Red.ToArgb(), first.GetPixel(20, 15).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), second.GetPixel(20, 15).ToArgb());
        }
        // Mono's dialogs reopen on this folder: it is left empty.
        foreach (string saved in Directory.GetFiles(dir)) File.Delete(saved);

        Settle(scene);
        List<Image> images = Run(() => Catcher().MultiCatchImages(), area =>
        {
            // A single mark on the lime band is recognised with P2_DrawOCR and returned as the
            // only image.
            Drag(area, new Point(210, 310), new Point(250, 340));
            Press(((DrawArea)area).P2_DrawOCR);
        });
        Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)images.Single()).GetPixel(20, 15).ToArgb());
    }

    [Fact]
    public void QuickCatchCross_ShowsTheCrossWithoutZoom_AndReturnsTheRegion()
    {
        bool cross = false;
        Image image = Run(() => Catcher().QuickCatchCross(), area =>
        {
            // These flags belong to the live form, so they are read while the overlay is open.
            cross = ((DrawArea)area).IsShowCross && ((DrawArea)area).UnshowZoom;
            DragBands(area);
        });
        Assert.True(cross);
        // Unlike QuickCatch, this capture leaves out the end pixels: 200 x 70 for the 200 x 70
        // drag.
        AssertBands(image, new Size(200, 70), 30);
    }

    /// <summary>
    /// Only WriteLine(string) is overridden; it runs the action and drops the text, while other
    /// writes go to the StringWriter's own buffer.
    /// </summary>
    private sealed class OnWrite : StringWriter
    {
        private readonly Action written;
        public OnWrite(Action written) { this.written = written; }
        public override void WriteLine(string value) { written(); }
    }

    [Fact]
    public void QuickGif_SelectionOpensTheGifFrameOverIt()
    {
        // Recorder mode is set to the default of a fresh SaveStatus.Set, so the test starts from
        // that value whatever was saved before.
        ChangeSettings(root => root.Set.Recodermode = new SaveStatus.Set().Recodermode);
        // The frame opens as the selection ends. Under Mono it closes again as soon as it is shown,
        // as its toolbar (GifTool) needs WPF: it is taken while it is open, as it writes the error.
        GifFm frame = null;
        TextWriter console = Console.Error;
        // Any error line captures the GifFm open at that moment; Single throws if none or several
        // are open.
        Console.SetError(new OnWrite(() => frame = Application.OpenForms.OfType<GifFm>().Single()));
        try
        {
            Run(() => { Catcher().QuickGif(); return 0; }, DragBands);
        }
        finally
        {
            // Restored in finally, so later tests write errors to the original writer even if Run
            // throws.
            Console.SetError(console);
        }
        // If nothing was written to Console.Error, the frame is looked up after Run instead.
        frame = frame ?? Application.OpenForms.OfType<GifFm>().Single();
        // The picture box's screen rectangle (the frame's location plus the box's offset) must
        // equal the dragged region.
        Assert.Equal(new Rectangle(150, 310, 200, 70), new Rectangle(frame.Location + (Size)frame.pictureBox1.Location, frame.pictureBox1.Size));
        frame.Close();
    }

    [Fact]
    public void Keys_ArrowsMoveTheDrawing_ShiftBy50_DeleteRemoves_SpacePins()
    {
        Rectangle movedTo = Rectangle.Empty;
        int left = -1;
        Run(() => Catcher().Catch(true, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            DragBands(area);
            Press(area.DrawRectangle);
            // Draws a 60 x 40 rectangle at (170, 320) inside the capture.
            Drag(area, new Point(170, 320), new Point(230, 360));
            Key(area, Keys.Right);
            // Right has moved it 1 px to x 171; Shift+Down moves it 50 px, to y 370.
            Key(area, Keys.Shift | Keys.Down);
            movedTo = area.GetSelected(area).Rectangle;
            Key(area, Keys.Delete);
            // After Delete, one object remains in GraphicsList.
            left = area.GraphicsList.Count;
            Key(area, Keys.Space);
        });
        Assert.Equal(new Rectangle(171, 370, 60, 40), movedTo);
        Assert.Equal(1, left);
        // Space pinned the capture; the pin is the only FmScreenPaste open and is disposed here.
        FmScreenPaste pin = Application.OpenForms.OfType<FmScreenPaste>().Single();
        pin.Dispose();
    }
}
