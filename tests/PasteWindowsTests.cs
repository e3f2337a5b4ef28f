/*
 * Tests RunCatch's colour parsing, image loading and Paste entry, and the pinned-image, note and
 * colour-card windows that Paste or direct construction opens. Each test gets its own settings
 * folder, whose Dir holds the pictures it writes, and Runner gives each RunCatch a paste subfolder
 * as TempPath. Opened is how most tests get hold of a new window: it clears earlier forms of that
 * type, runs the opening action, then requires exactly one. Clipboard cases that need another
 * owner start xclip or a Python script and paste only after it reports on stderr.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CatchTools;
using CatchTools.PasteFm;
using Xunit;
using static TestSupport;

/// <summary>
/// RunCatch's headless entries and Paste(), and the windows it opens: the pinned image
/// (FmScreenPaste), the note (FmPasteString) and the colour card (FmPastColor).
/// </summary>
[Collection("Settings file")]
public class PasteWindowsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test has its own folder, and Dispose
    /// releases it.
    /// </summary>
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly string Dir;

    public PasteWindowsTests()
    {
        // The trailing "/" lets file names be appended directly, as in Dir + "source.png".
        Dir = settings.Dir + "/";
        Directory.CreateDirectory(Dir);
    }

    public void Dispose()
    {
        settings.Dispose();
    }

    /// <summary>200x100: blue top-left quarter, green bottom-right quarter, orange elsewhere.</summary>
    private static Bitmap Picture()
    {
        Bitmap bitmap = new Bitmap(200, 100);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.Orange);
            g.FillRectangle(Brushes.Blue, 0, 0, 100, 50);
            g.FillRectangle(Brushes.Green, 100, 50, 100, 50);
        }
        return bitmap;
    }

    private static void AssertPicture(Func<int, int, Color> pixel)
    {
        // Each sample lies well inside its region: (10,10) in the 100x50 blue quarter, (150,10) in
        // the orange top-right, (190,90) in the green quarter. Taking a pixel function lets the
        // same check read a Bitmap, a decoded PNG or a screen grab.
        Assert.Equal(Color.Blue.ToArgb(), pixel(10, 10).ToArgb());
        Assert.Equal(Color.Orange.ToArgb(), pixel(150, 10).ToArgb());
        Assert.Equal(Color.Green.ToArgb(), pixel(190, 90).ToArgb());
    }

    /// <summary>As the main window sets it: a folder ending in "\\".</summary>
    private RunCatch Runner()
    {
        // The paste folder must exist before use; the ReadImageFile test counts the files in it.
        Directory.CreateDirectory(Dir + "paste");
        RunCatch runCatch = new RunCatch(Color.Blue, IntPtr.Zero, IntPtr.Zero) { TempPath = Dir + "paste\\" };
        runCatch.init();
        return runCatch;
    }

    private static T Opened<T>(Action open) where T : Form
    {
        // Earlier windows of the type are disposed first, so the single-form assert sees only what
        // open created.
        foreach (T old in Application.OpenForms.OfType<T>().ToList()) old.Dispose();
        open();
        T form = Assert.Single(Application.OpenForms.OfType<T>());
        Settle();
        return form;
    }

    [Theory]
    [InlineData("255,128,0", true, 255, 255, 128, 0)]
    [InlineData("#FF8000", true, 255, 255, 128, 0)]
    [InlineData("#80FF0000", true, 128, 255, 0, 0)]
    [InlineData("FF8000", false, 255, 0, 0, 0)]
    [InlineData("256,0,0", false, 255, 0, 0, 0)]
    [InlineData("", false, 255, 0, 0, 0)]
    public void RGB_ParsesDecimalAndHexColours(string text, bool ok, int a, int r, int g, int b)
    {
        // On failure the colour is opaque black (255,0,0,0). An eight-digit hex puts alpha first:
        // "#80FF0000" gives alpha 128. "FF8000" without "#" and "256,0,0", which is out of byte
        // range, both fail.
        Assert.Equal(ok, Runner().RGB(text, out Color color));
        Assert.Equal(Color.FromArgb(a, r, g, b).ToArgb(), color.ToArgb());
    }

    [Fact]
    public void ReadImageFile_LoadsACopyInTempPath_ImageCompareStringIsItsPng()
    {
        RunCatch runCatch = Runner();
        string source = Dir + "source.png";
        using (Bitmap picture = Picture()) picture.Save(source, ImageFormat.Png);

        // ReadImageFile is static but writes its copy into the paste folder that Runner set up
        // just before, so exactly one file appears there.
        Image image = RunCatch.ReadImageFile(source);
        Assert.Single(Directory.GetFiles(Dir + "paste"));
        AssertPicture(((Bitmap)image).GetPixel);
        // ImageCompareString is Base64; the decoded bytes begin with the PNG signature and decode
        // back to the same three sample colours.
        byte[] png = Convert.FromBase64String(RunCatch.ImageCompareString(image));
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
        using (Bitmap decoded = new Bitmap(new MemoryStream(png))) AssertPicture(decoded.GetPixel);
    }

    [Fact]
    public void Paste_ImageFileList_PinsTheImage_OtherText_OpensANote()
    {
        // Mono's clipboard keeps no bitmap in-process (Clipboard.SetImage, then nothing comes back),
        // so the image arrives as a copied file, as from a file manager.
        string file = Dir + "copied.png";
        using (Bitmap picture = Picture()) picture.Save(file, ImageFormat.Png);
        Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { file });
        FmScreenPaste pinned = Opened<FmScreenPaste>(() => Runner().Paste());
        try
        {
            // 200x100 picture plus 8 px gives 208x108.
            Assert.Equal(new Size(208, 108), pinned.ClientSize);
        }
        finally
        {
            pinned.Dispose();
        }

        // Text that is neither a colour nor a file opens a note holding that exact text.
        Clipboard.SetText("便签 note 123");
        FmPasteString note = Opened<FmPasteString>(() => Runner().Paste());
        try
        {
            Assert.Equal("便签 note 123", note.Controls.Find("richTextBox1", true).Single().Text);
        }
        finally
        {
            note.Dispose();
        }
    }

    /// <summary>Runs paste while another program owns the clipboard; it says so on stderr first.</summary>
    private static void WhileOwned(string program, string arguments, Action paste)
    {
        // The owner must not share the shell, so its stderr can be read; its first line means it
        // holds the clipboard. Waiting is capped at 10 s.
        using (Process owner = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true }))
        {
            try
            {
                Assert.True(owner.StandardError.ReadLineAsync().Wait(10000), program + " did not start");
                Settle();
                paste();
            }
            finally
            {
                // Killed in finally so a failed assert never leaves the clipboard owned.
                owner.Kill();
                owner.WaitForExit(10000);
            }
        }
    }

    private static string ClipboardOwner([CallerFilePath] string here = "")
    {
        // CallerFilePath is filled at compile time, so the script is found beside this source
        // file, not the build output.
        return Path.Combine(Path.GetDirectoryName(here), "clipboard_owner.py");
    }

    [Fact]
    public void Paste_FromAnotherProgram_ImageAndEmptyClipboardOpenNothing_CopiedFileIsPinned_FileLikeTextIsANote()
    {
        string file = Dir + "copied.png";
        using (Bitmap picture = Picture()) picture.Save(file, ImageFormat.Png);
        // An image owned by xclip, then an ownerless clipboard once it is killed, must both leave
        // the form count unchanged.
        int open = Application.OpenForms.Count;
        WhileOwned("xclip", "-quiet -selection clipboard -t image/png -i \"" + file + "\"", () => Runner().Paste());
        Settle();
        Runner().Paste();
        Assert.Equal(open, Application.OpenForms.Count);

        // Mono reads a file manager's copied file only as its URI in the text. A GTK program gives
        // it here: xclip, which answers every format, can't be read once this process has copied.
        FmScreenPaste pinned = null;
        WhileOwned("python3", "\"" + ClipboardOwner() + "\" " + new Uri(file).AbsoluteUri, () => pinned = Opened<FmScreenPaste>(() => Runner().Paste()));
        using (pinned) Assert.Equal(new Size(208, 108), pinned.ClientSize);

        // A text that only starts like a file URI is a note.
        const string text = "file:// URLs start like this";
        FmPasteString note = null;
        // The text is passed quoted so the script receives it as one argument.
        WhileOwned("python3", "\"" + ClipboardOwner() + "\" \"" + text + "\"", () => note = Opened<FmPasteString>(() => Runner().Paste()));
        using (note) Assert.Equal(text, note.Controls.Find("richTextBox1", true).Single().Text);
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
            // The expected client size is 150 by 60 scaled through DPIValue, plus 8 px.
            Assert.Equal(new Size(150.DPIValue() + 8, 60.DPIValue() + 8), card.ClientSize);
            // The card's strip has the pasted colour.
            Bitmap strip = (Bitmap)Field<DSkin.DirectUI.DuiPictureBox>(card, "duiPictureBox1").Image;
            // #FF8000 is 255,128,0; the strip is sampled in its middle column, 2 px from the top.
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), strip.GetPixel(strip.Width / 2, 2).ToArgb());
            // A different text is placed first, so the following assert proves the menu wrote the
            // hex.
            Clipboard.SetText("-");
            Field<ToolStripMenuItem>(card, "复制HEXToolStripMenuItem").PerformClick();
            Assert.Equal("#FF8000", Clipboard.GetText());
            Key(card, Keys.Escape);
            // Escape may either close or only hide the card; both pass.
            Assert.True(card.IsDisposed || !card.Visible);
        }
        finally
        {
            card.Dispose();
        }
    }

    [Fact]
    public void PinnedImage_ShowsTheImage_DragsZoomsCopiesTogglesAndCloses()
    {
        FmScreenPaste pinned = Opened<FmScreenPaste>(() => new FmScreenPaste(Picture()).Show());
        try
        {
            // The image, 1:1, 4 px inside a window 8 px larger.
            Assert.Equal(new Size(208, 108), pinned.ClientSize);
            using (Bitmap screen = new Bitmap(200, 100))
            {
                using (Graphics g = Graphics.FromImage(screen)) g.CopyFromScreen(pinned.PointToScreen(new Point(4, 4)), Point.Empty, screen.Size);
                AssertPicture(screen.GetPixel);
            }

            Point start = pinned.Location;
            // Pressing at (50,30) and releasing at (90,55) is a drag of (40,25), the expected
            // change in Location. The cursor is also moved to that point on screen.
            Raise(pinned, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0));
            Cursor.Position = pinned.PointToScreen(new Point(90, 55));
            Raise(pinned, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 90, 55, 0));
            Raise(pinned, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 90, 55, 0));
            Assert.Equal(new Point(start.X + 40, start.Y + 25), pinned.Location);

            // One wheel notch (delta 120) grows the window from 208x108 to 229x119; the opposite
            // notch returns it exactly to 208x108.
            Raise(pinned, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 50, 30, 120));
            Assert.Equal(new Size(229, 119), pinned.Size);
            Raise(pinned, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 50, 30, -120));
            Assert.Equal(new Size(208, 108), pinned.Size);

            ToolStripItemCollection menu = pinned.ContextMenuStrip.Items;
            menu["copyItem"].PerformClick();
            // Copy gives the clipboard one file path, which is read back as the same picture.
            string copied = Assert.Single((string[])Clipboard.GetDataObject().GetData(DataFormats.FileDrop));
            using (Stream stream = File.OpenRead(copied))
            using (Bitmap file = new Bitmap(stream)) AssertPicture(file.GetPixel);

            // One click turning TopMost off shows the pinned window starts topmost.
            menu["topItem"].PerformClick();
            Assert.False(pinned.TopMost);
            // The shadow item toggles: the first click removes BackgroundImage, the second brings
            // it back.
            menu["隐藏阴影ToolStripMenuItem"].PerformClick();
            Assert.Null(pinned.BackgroundImage);
            menu["隐藏阴影ToolStripMenuItem"].PerformClick();
            Assert.NotNull(pinned.BackgroundImage);
            menu["closeItem"].PerformClick();
            Assert.True(pinned.IsDisposed);
        }
        finally
        {
            pinned.Dispose();
        }
    }

    [Fact]
    public void Note_CopiesAll_PastesPlainText_TogglesTopMost_EscCloses()
    {
        FmPasteString note = Opened<FmPasteString>(() =>
        {
            FmPasteString form = new FmPasteString();
            // The text is sent before Show, so the note opens already filled.
            form.SendTxt("便签 one");
            form.Show();
        });
        try
        {
            RichTextBox text = (RichTextBox)note.Controls.Find("richTextBox1", true).Single();
            ToolStripItemCollection menu = text.ContextMenuStrip.Items;
            menu["复制全部ToolStripMenuItem"].PerformClick();
            Assert.Equal("便签 one", Clipboard.GetText());

            Clipboard.SetText(" 二");
            // The caret moves to the end so the paste appends; the leading space in " 二" gives "便签
            // one 二".
            text.Select(text.TextLength, 0);
            menu["粘贴文本ToolStripMenuItem"].PerformClick();
            Assert.Equal("便签 one 二", text.Text);

            menu["取消置顶ToolStripMenuItem"].PerformClick();
            Assert.False(note.TopMost);
            // Unlike the colour card, the note must be disposed by Escape, not merely hidden.
            Key(note, Keys.Escape);
            Assert.True(note.IsDisposed);
        }
        finally
        {
            // Disposing again after a close does nothing for a Form, so finally can always run it.
            note.Dispose();
        }
    }
}
