using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CatchTools;
using Xunit;

public class CaptureHelpersTests
{
    static CaptureHelpersTests()
    {
        // Under Mono, WinForms must load its GTK before OpenCV loads GTK3, or the process aborts.
        new Form().Dispose();
        Application.DoEvents();
    }

    private class HostWindow : Form
    {
        public readonly List<int> Received = new List<int>();
        public int ReceivedOnThread;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0312)
            {
                Received.Add((int)m.WParam);
                ReceivedOnThread = Thread.CurrentThread.ManagedThreadId;
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// A 400×200 table crop with 3 columns and 4 rows of light grey 1-px rulings, border at the
    /// crop's edge (as AutoDrawTable crops it), and dark text in every cell.
    /// </summary>
    private static Bitmap DrawnTable()
    {
        Bitmap table = new Bitmap(401, 201);
        using (Graphics g = Graphics.FromImage(table))
        using (Pen pen = new Pen(Color.FromArgb(180, 180, 180)))
        using (Font font = new Font(FontFamily.GenericSansSerif, 11))
        {
            g.Clear(Color.White);
            foreach (int y in new[] { 0, 50, 100, 150, 200 }) g.DrawLine(pen, 0, y, 400, y);
            foreach (int x in new[] { 0, 140, 270, 400 }) g.DrawLine(pen, x, 0, x, 200);
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 3; col++)
                    g.DrawString("Cell " + row + col, font, Brushes.Black, 12 + col * 135, 15 + row * 50);
        }
        return table;
    }

    [Fact]
    public void CreateTable_FindsInnerRulings_ErasesThem_AndFindsTextColumns()
    {
        CreateTable createTable = new CreateTable();
        using (Bitmap table = DrawnTable())
        {
            // The border is drawn by AutoDrawTable itself: only the inner rulings come back.
            var linesX = createTable.GetLineX(table);
            var linesY = createTable.GetLineY(table);
            Assert.Equal(new[] { 50f, 100f, 150f }, linesX.Select(l => l.StartPoint.Y));
            Assert.All(linesX, l => Assert.True(l.StartPoint.X <= 2 && l.EndPoint.X >= 398 && l.EndPoint.Y == l.StartPoint.Y));
            Assert.Equal(new[] { 140f, 270f }, linesY.Select(l => l.StartPoint.X));
            Assert.All(linesY, l => Assert.True(l.StartPoint.Y <= 2 && l.EndPoint.Y >= 198 && l.EndPoint.X == l.StartPoint.X));

            using (Bitmap erased = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(createTable.DrawTableLine(table)))
            {
                Assert.Equal(Color.White.ToArgb(), erased.GetPixel(70, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), erased.GetPixel(140, 75).ToArgb());
                int ink = 0;
                for (int x = 12; x < 130; x++)
                    for (int y = 15; y < 35; y++)
                        if (erased.GetPixel(x, y).R < 128) ink++;
                Assert.True(ink > 50, "cell text was erased with the rulings");
            }
        }

        // Vertical text: three columns of "characters" with gaps inside them (like 川) that must
        // not split a column, between ruled borders that must not count as text.
        using (Bitmap page = new Bitmap(300, 200))
        {
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 0, 0, 299, 199);
                foreach (int left in new[] { 40, 130, 220 })
                    for (int top = 20; top < 20 + 4 * 30; top += 30)
                        foreach (int stroke in new[] { 0, 8, 16 })
                            g.FillRectangle(Brushes.Black, left + stroke, top, 4, 22);
            }
            List<Rectangle> columns = createTable.GetRectangles(page);
            Assert.Equal(3, columns.Count);
            Assert.Equal(new[] { 40, 130, 220 }, columns.Select(c => c.Left + 2));
            Assert.All(columns, c => Assert.True(c.Top <= 20 && c.Bottom >= 20 + 3 * 30 + 22 && c.Width < 30));
        }
    }

    [Fact]
    public void CaptureWithCursor_GrabsTheScreenArea_WithTheCursor()
    {
        Color back = Color.FromArgb(200, 30, 60);
        using (Form form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(150, 120, 200, 150), BackColor = back, TopMost = true, ShowInTaskbar = false })
        {
            form.Show();
            Cursor.Position = new Point(250, 190);
            Bitmap grab = null;
            for (int i = 0; i < 50 && (grab == null || grab.GetPixel(190, 140).ToArgb() != back.ToArgb()); i++)
            {
                Application.DoEvents();
                Thread.Sleep(40);
                grab = Native.CaptureWithCursor(new Size(200, 150), 150, 120);
            }
            Assert.Equal(new Size(200, 150), grab.Size);
            Assert.Equal(back.ToArgb(), grab.GetPixel(2, 2).ToArgb());
            Assert.Equal(back.ToArgb(), grab.GetPixel(190, 140).ToArgb());
            bool cursorDrawn = false;
            for (int x = 100; x < 116; x++)
                for (int y = 70; y < 86; y++)
                    cursorDrawn |= grab.GetPixel(x, y).ToArgb() != back.ToArgb();
            Assert.True(cursorDrawn);
        }
    }

    [Fact]
    public void Overlay_ReportsShownAndClosingToTheMainWindow_AndSendMessageWorksFromAnotherThread()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ocr-msg-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        VelnoVel.SaveDataInit.GifTextDataPath = dir + "/";
        VelnoVel.SaveDataInit.DataPath = dir + "/Data";
        VelnoVel.SaveDataInit.Datatemp = dir + "/Datatemp";
        try
        {
            using (HostWindow main = new HostWindow())
            {
                main.Show();
                new RunCatch(Color.DodgerBlue, main.Handle, main.Handle);
                using (DrawArea overlay = new DrawArea())
                {
                    overlay.Prepare();
                    overlay.Show();
                    Application.DoEvents();
                    overlay.Close();
                }
                Assert.Equal(new[] { 701, 702 }, main.Received);

                IntPtr handle = main.Handle;
                Thread other = new Thread(() => NativeMethod.SendMessage(handle, 0x0312, 10086));
                other.Start();
                Assert.True(other.Join(5000));
                for (int i = 0; i < 100 && main.Received.Count < 3; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(new[] { 701, 702, 10086 }, main.Received);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, main.ReceivedOnThread);
            }
        }
        finally
        {
            StaticValue.isCatchScreen = false;
            Directory.Delete(dir, true);
        }
    }
}
