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
/// The windows the capture jobs open besides the overlay: the colour card of RunCatch.Paste, the
/// straightening dialog of OCRCatch, the step spinner of the Catch options bar and the GIF frame.
/// </summary>
public class CaptureWindowsTests
{
    static CaptureWindowsTests()
    {
        // Under Mono, WinForms must load its GTK before OpenCV loads GTK3, or the process aborts.
        new Form().Dispose();
        Application.DoEvents();
        string dir = Path.Combine(Path.GetTempPath(), "ocr-capture-tests") + "/";
        VelnoVel.SaveDataInit.GifTextDataPath = dir;
        VelnoVel.SaveDataInit.DataPath = dir + "Data";
        VelnoVel.SaveDataInit.Datatemp = dir + "Datatemp";
    }

    /// <summary>
    /// Shows a scene window, runs the entry and acts on each capture dialog (DrawArea,
    /// OCRTransformation) once it is shown; after 20 s every such dialog is closed.
    /// </summary>
    private static T Run<T>(Action<Graphics> scene, Func<T> entry, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Form acted = null;
        using (Form window = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 400, 300), FormBorderStyle = FormBorderStyle.None, TopMost = true, BackColor = Color.White })
        using (Timer timer = new Timer { Interval = 100 })
        using (Timer watchdog = new Timer { Interval = 20000 })
        {
            window.Paint += (s, e) => scene(e.Graphics);
            window.Show();
            for (int i = 0; i < 10; i++)
            {
                window.Refresh();
                Application.DoEvents();
                System.Threading.Thread.Sleep(30);
            }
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

    private static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    private static void Raise(Control control, string handler, EventArgs args)
    {
        control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
            .Invoke(control, new object[] { args });
    }

    private static void Mouse(Control control, string handler, MouseButtons button, Point p)
    {
        Raise(control, handler, new MouseEventArgs(button, 1, p.X, p.Y, 0));
    }

    private static void Drag(Control control, Point from, Point to)
    {
        Mouse(control, "OnMouseMove", MouseButtons.None, from);
        Mouse(control, "OnMouseDown", MouseButtons.Left, from);
        Mouse(control, "OnMouseMove", MouseButtons.Left, new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
        Mouse(control, "OnMouseMove", MouseButtons.Left, to);
        Mouse(control, "OnMouseUp", MouseButtons.Left, to);
    }

    [Fact]
    public void Paste_ColourText_PinsTheColourCard_WhoseMenuCopiesTheHex()
    {
        Clipboard.SetText("#FF8000");
        new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).Paste();
        FmPastColor card = Application.OpenForms.OfType<FmPastColor>().Single();
        try
        {
            Application.DoEvents();
            Assert.True(card.Visible);
            Assert.Equal(new Size(150.DPIValue() + 8, 60.DPIValue() + 8), card.ClientSize);
            Clipboard.SetText("-");
            ((ToolStripMenuItem)Field(card, "复制HEXToolStripMenuItem")).PerformClick();
            Assert.Equal("#FF8000", Clipboard.GetText());
            Raise(card, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.True(card.IsDisposed || !card.Visible);
        }
        finally
        {
            card.Dispose();
        }
    }

    [Fact]
    public void OCRCatch_DraggedCornersStraightenATiltedQuad()
    {
        // The quad on the screen: top-left, top-right, bottom-right, bottom-left.
        Point[] quad = { new Point(160, 140), new Point(440, 120), new Point(460, 360), new Point(140, 380) };
        Image image = Run(g => g.FillPolygon(Brushes.Blue, quad.Select(p => new Point(p.X - 100, p.Y - 100)).ToArray()),
            () => new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero).OCRCatch(false),
            area => Drag(area, new Point(130, 110), new Point(470, 390)),
            form =>
            {
                OCRTransformation dialog = (OCRTransformation)form;
                for (int i = 0; i < 4; i++)
                {
                    Drag(dialog, dialog.vertex[i], quad[i]);
                }
                Raise(dialog, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            });
        // Each side is the shorter of the two opposite edges: 281 (top) and 241 (right).
        Bitmap bitmap = Assert.IsType<Bitmap>(image);
        Assert.Equal(new Size(281, 241), bitmap.Size);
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
            Mouse(area.DrawStep, "OnMouseDown", MouseButtons.Left, new Point(5, 5));
            Button up = (Button)Field(area.upDownButtonEx, "upButton");
            Raise(up, "OnClick", EventArgs.Empty);
            Raise(up, "OnClick", EventArgs.Empty);
            foreach (Point p in new[] { new Point(200, 200), new Point(300, 200) })
            {
                Mouse(area, "OnMouseMove", MouseButtons.None, p);
                Mouse(area, "OnMouseDown", MouseButtons.Left, p);
                Mouse(area, "OnMouseUp", MouseButtons.Left, p);
            }
            marks = area.GraphicsList.graphicsList.Where(o => o.NoteType == PictureBoxEx.PicType.Step).Select(o => o.Text).OrderBy(t => t).ToArray();
            spinner = area.upDownButtonEx.Text;
            Raise(area, "OnKeyDown", new KeyEventArgs(Keys.Escape));
        });
        Assert.Equal(new[] { "3", "4" }, marks);
        Assert.Equal("5", spinner);
    }

    [Fact]
    public void GifFm_CaptureAreaIsTheChosenScreenRectangle()
    {
        Rectangle chosen = new Rectangle(200, 150, 400, 300);
        using (GifFm frame = new GifFm(chosen))
        {
            Rectangle area = new Rectangle(frame.Location + (Size)frame.pictureBox1.Location, frame.pictureBox1.Size);
            Assert.Equal(chosen, area);
        }
    }
}
