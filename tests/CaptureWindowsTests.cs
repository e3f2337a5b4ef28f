/*
 * Drives the capture dialogs end to end over a white scene window. The straightening test drags a
 * capture around a blue quad, moves the dialog's four vertices onto its corners and checks the
 * flattened bitmap. The spinner tests set the step number on the options bar before placing step
 * marks. Run shows the scene, passes the entry and its ordered steps to TestSupport.Run, and
 * closes the scene once the entry returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CatchTools;
using Xunit;
using static TestSupport;

/// <summary>
/// The straightening dialog of OCRCatch and the step spinner of the Catch options bar, each over a
/// scene window of its own.
/// </summary>
[Collection("Settings file")]
public class CaptureWindowsTests : IDisposable
{
    /// <summary>
    /// Each test gets a settings folder of its own, disposed with the test. The collection keeps
    /// tests that share the settings file from running at once.
    /// </summary>
    private readonly SettingsFolder settings = new SettingsFolder();

    public void Dispose()
    {
        settings.Dispose();
    }

    /// <summary>Shows the scene, runs the entry with its capture dialogs driven by the steps, and closes the scene.</summary>
    private static T Run<T>(Action<Graphics> scene, Func<T> entry, params Action<Form>[] steps)
    {
        using (Form window = ShowScene(new Form { BackColor = Color.White }, scene))
        {
            return TestSupport.Run(entry, steps);
        }
    }

    [Fact]
    public void OCRCatch_DraggedCornersStraightenATiltedQuad()
    {
        // The quad on the screen: top-left, top-right, bottom-right, bottom-left.
        Point[] quad = { new Point(160, 140), new Point(440, 120), new Point(460, 360), new Point(140, 380) };
        // The scene draws each corner 100 less on both axes than its screen point in quad. The
        // capture drag from (130,110) to (470,390) encloses all four corners, whose extremes are x
        // 140 to 460 and y 120 to 380.
        Image image = Run(g => g.FillPolygon(Brushes.Blue, quad.Select(p => new Point(p.X - 100, p.Y - 100)).ToArray()),
            () => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).OCRCatch(false),
            area => Drag(area, new Point(130, 110), new Point(470, 390)),
            form =>
            {
                OCRTransformation dialog = (OCRTransformation)form;
                for (int i = 0; i < 4; i++)
                {
                    // Vertex i goes to quad[i], so the dialog's vertex order must match the
                    // quad's.
                    Drag(dialog, dialog.vertex[i], quad[i]);
                }
                Key(dialog, Keys.Enter);
            });
        // Each side is the shorter of the two opposite edges: 281 (top) and 241 (right).
        Bitmap bitmap = Assert.IsType<Bitmap>(image);
        // The top edge has dx 280 and dy 20, so its length is √78800 ≈ 280.7, rounded to 281. The
        // right edge has dx 20 and dy 240, so its length is √58000 ≈ 240.8, rounded to 241.
        Assert.Equal(new Size(281, 241), bitmap.Size);
        // Four points 8 or 9 pixels in from the corners and one near the middle must all be blue,
        // so no white from outside the quad shows.
        foreach (Point p in new[] { new Point(8, 8), new Point(272, 8), new Point(272, 232), new Point(8, 232), new Point(140, 120) })
        {
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(p.X, p.Y).ToArgb());
        }
    }

    [Fact]
    public void Catch_StepSpinnerNumbersTheNextMark_AndAdvances()
    {
        string[] marks = null;
        string spinner = null;
        Run(g => g.Clear(Color.White), () => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).Catch(false, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            Drag(area, new Point(130, 110), new Point(470, 390));
            Press(area.DrawStep);
            Button up = Field<Button>(area.upDownButtonEx, "upButton");
            // The marks read 3 and 4 after these two up clicks, and the spinner then reads 5. So
            // the spinner began at 1, and each mark takes its number and steps it on by one.
            Click(up);
            Click(up);
            foreach (Point p in new[] { new Point(200, 200), new Point(300, 200) })
            {
                Mouse(area, "OnMouseMove", MouseButtons.None, p);
                Mouse(area, "OnMouseDown", MouseButtons.Left, p);
                Mouse(area, "OnMouseUp", MouseButtons.Left, p);
            }
            marks = area.GraphicsList.graphicsList.Where(o => o.NoteType == PictureBoxEx.PicType.Step).Select(o => o.Text).OrderBy(t => t).ToArray();
            spinner = area.upDownButtonEx.Text;
            Key(area, Keys.Escape);
        });
        Assert.Equal(new[] { "3", "4" }, marks);
        Assert.Equal("5", spinner);
    }

    [Fact]
    public void Catch_StepSpinner_PastedLettersStay_AndTheArrowGoesOnFromOne()
    {
        string pasted = null;
        string[] marks = null;
        Run(g => g.Clear(Color.White), () => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).Catch(false, out string flag), form =>
        {
            DrawArea area = (DrawArea)form;
            Drag(area, new Point(130, 110), new Point(470, 390));
            Press(area.DrawStep);
            TextBox box = Field<TextBox>(area.upDownButtonEx, "textboxEx");
            box.SelectAll();
            // The letters replace the selected text and stay as typed. One up click afterwards
            // yields a mark of 2, so a value that is not a number counts as 1 for the arrow.
            box.Paste("ab");
            pasted = box.Text;
            Click(Field<Button>(area.upDownButtonEx, "upButton"));
            Point p = new Point(200, 200);
            Mouse(area, "OnMouseMove", MouseButtons.None, p);
            Mouse(area, "OnMouseDown", MouseButtons.Left, p);
            Mouse(area, "OnMouseUp", MouseButtons.Left, p);
            marks = area.GraphicsList.graphicsList.Where(o => o.NoteType == PictureBoxEx.PicType.Step).Select(o => o.Text).ToArray();
            Key(area, Keys.Escape);
        });
        Assert.Equal("ab", pasted);
        Assert.Equal(new[] { "2" }, marks);
    }
}
