/*
 * Builds a fresh MainForm for each test in a new settings folder and drives it as a user would.
 * Tests click its controls, choose drop-down items, and call its private handlers and async jobs
 * by name. They then check the text boxes, the state lines and the saved settings file. Jobs that
 * reach servers point the settings at a StandIn, which starts a Python script and reads the URL it
 * prints. Capture jobs are answered through a Driver whose action gets the overlay. The
 * synchronization context is set before the form exists, so awaits resume on the test thread while
 * Pump runs the message loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelnoVel;
using Xunit;
using static TestSupport;

// The main window started on a fresh machine, and its jobs, run through MainForm against the
// stand-in servers of stubs/servers, which each test starts on a free loopback port and stops.
[Collection("Settings file")]
public class MainWindowJobsTests : IDisposable
{
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly string dir;
    private readonly MainForm form;

    public MainWindowJobsTests()
    {
        // Test images and the Feedback folder live under this folder.
        dir = settings.Dir;
        // Without this context, the continuations of the form's awaited calls would not come back
        // through the message loop that Pump drives.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        form = new MainForm();
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        form.Dispose();
        settings.Dispose();
    }

    [Fact]
    public void MainWindow_StartsOnFreshMachine_AndTitleCloseEndsIt()
    {
        bool closed = false;
        form.FormClosed += (s, e) => closed = true;

        // Starting on a fresh machine writes the settings file at DataPath.
        Assert.True(File.Exists(SaveDataInit.DataPath));
        // The handle kept in StaticValue.MainintPtr must be this window's.
        Assert.Equal(form.Handle, (IntPtr)CatchTools.StaticValue.MainintPtr);
        Assert.True(Field<TextInputBox>(form, "out1").Visible);
        Assert.True(Field<TextInputBox>(form, "out2").Visible);
        Panel title = Field<Panel>(form, "pnlTitle");
        Assert.True(title.Visible);
        Assert.Equal(DockStyle.Top, title.Dock);

        Click(Field<PictureBox>(form, "picClose"));
        Application.DoEvents();
        Assert.True(closed);
    }

    [Theory]
    [InlineData("/image")]
    [InlineData("/text")]
    public void ImageFile_IsRecognisedIntoOut1_FromEitherAnswerShape(string path)
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        {
            ChangeSettings(s => s.Set.OcrApiUrl = ocr.Url + path);
            Run("RecogniseFile", TextImage("Hello OCR 123"), false);
            // Both the /image and /text answer shapes must lead to the same text in out1. Trim
            // drops surrounding whitespace.
            Assert.Equal("Hello OCR 123", Text("out1").Trim());
            Assert.Equal("识别完成", Text("txt_State"));
        }
    }

    [Fact]
    public void NonImageFile_AndBlankImage_AreToldInTheStateLine()
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        {
            ChangeSettings(s => s.Set.OcrApiUrl = ocr.Url + "/image");
            // The file has a .png name but holds plain text, so the check goes by content, not
            // extension. The state line names the file.
            string notImage = Path.Combine(dir, "note.png");
            File.WriteAllText(notImage, "no picture here");
            Run("RecogniseFile", notImage, false);
            Assert.Equal("不是图片文件：note.png", Text("txt_State"));

            // An empty string gives an all-white image, so no text comes back and out1 stays
            // empty.
            Run("RecogniseFile", TextImage(""), false);
            Assert.Equal("没有识别到文字", Text("txt_State"));
            Assert.Equal("", Text("out1"));
        }
    }

    // The overlay tells the window to keep out of its way while it is up (messages 701, 702).
    [Fact]
    public void ScreenshotButton_CancelledCapture_IsToldInTheStateLine()
    {
        bool overlay = false, hidden = false;
        using (new Driver(area =>
        {
            overlay = true;
            // This is read inside the overlay's action, while the overlay is up.
            hidden = !form.Visible;
            area.Close();
        }))
        {
            Call(form, "CaptureAndRecognise", false);
        }
        Assert.True(overlay);
        Assert.True(hidden);
        Assert.Equal("没有截取到图片", Text("txt_State"));
        // Once the overlay closes without a capture, the window is shown again.
        Assert.True(form.Visible);
    }

    // The screen is frozen with the window gone from it: what lies behind the window is captured.
    [Fact]
    public void ScreenshotButton_CapturesWhatLiesBehindTheWindow()
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        using (Form scene = ShowScene(new Form { BackColor = Color.White }, g => g.DrawString("Behind 42", new Font("DejaVu Sans", 36), Brushes.Black, 20, 25)))
        {
            ChangeSettings(s => s.Set.OcrApiUrl = ocr.Url + "/image");
            // The scene must not stay topmost, so that the main window can be brought in front of
            // it.
            scene.TopMost = false;
            form.Location = new Point(50, 50);
            form.BringToFront();
            Settle(form);
            using (new Driver(area => Drag(area, new Point(110, 110), new Point(490, 200))))
            {
                Press(Control("btn_Screenshot"));
                // Pumps until the state line has left both the idle and the in-progress text. The
                // out1 check then tells success from failure.
                Pump(() => Text("txt_State") != "就绪" && Text("txt_State") != "识别中…");
            }
            Assert.Equal("Behind 42", Text("out1").Trim());
        }
    }

    [Theory]
    [InlineData("2025568882", false)]
    [InlineData("扩展8", true)]
    public void ToolMenu_RunsTheChosenCaptureJob(string item, bool multi)
    {
        bool? seenMulti = null;
        using (new Driver(area =>
        {
            seenMulti = ((CatchTools.DrawArea)area).IsMulti;
            area.Close();
        }))
        {
            // A numeric item is a resource id looked up through StringResources; any other item is
            // used as its own text.
            Choose("cbo_Toolslx", int.TryParse(item, out int id) ? StringResources.Get(id) : item);
            // Waits until the Driver action has read IsMulti from the overlay.
            Pump(() => seenMulti != null);
        }
        Assert.Equal(multi, seenMulti);
    }

    [Fact]
    public void RightPane_TranslatesWithTheCustomEngine_OnlyThatOne()
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        using (StandIn translator = new StandIn("translate_server.py"))
        {
            ChangeSettings(s =>
            {
                s.Set.OcrApiUrl = ocr.Url + "/text";
                // Custrans_json is a request template with {text}, {from} and {to} placeholders,
                // sent to the server at Custrans_url.
                s.Custrans = new SaveStatus.Custrans { Custrans_url = translator.Url, Custrans_json = "{\"text\":\"{text}\",\"from\":\"{from}\",\"to\":\"{to}\"}" };
            });
            Control("cbo_Style2").Text = StringResources.Get(2025566351);
            // The first pass uses a style other than the custom one. out1 is filled, but out2
            // stays empty and the second state line contains 不能翻译.
            Run("RecogniseFile", TextImage("hello world"), true);
            Assert.Equal("hello world", Text("out1").Trim());
            Assert.Equal("", Text("out2"));
            Assert.Contains("不能翻译", Text("txt_State2"));

            Control("cbo_Style2").Text = StringResources.Get(2025566433);
            // With the custom style chosen, the same image's text is translated into out2.
            Run("RecogniseFile", TextImage("hello world"), true);
            Assert.Equal("你好 世界", Text("out2"));
            Assert.Equal("翻译完成", Text("txt_State2"));
            // Feedback keeps the text with its translation.
            Press(Control("btn_Feedback"));
            // The single feedback .txt file must end with the translation.
            Assert.EndsWith("你好 世界", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "Feedback"), "*.txt").Single()));
        }
    }

    [Fact]
    public void OptionBoxes_KeepTheirChoice_SwapAndDefaultChangeItBack()
    {
        Control("lbl_OcrListen").Text = StringResources.Get(2025569906);
        Control("cbo_BeginChar").Text = StringResources.Get(2025569895);
        Control("cbo_BeginChar_2").Text = StringResources.Get(2025569900);
        // This click writes the boxes to the settings file: the OCR language as set,
        // cbo_BeginChar_2's text as From and cbo_BeginChar's as To.
        Click(Control("lbl_Left1_2"));
        SaveStatus.Form chosen = SaveDataInit.JsonRoot().Form;
        Assert.Equal(StringResources.Get(2025569906), chosen.OCR.OCRLanguagle);
        Assert.Equal(StringResources.Get(2025569900), chosen.Trans.FromLanguagle);
        Assert.Equal(StringResources.Get(2025569895), chosen.Trans.ToLanguagle);

        // btn_Right1 puts the defaults back: From is cleared in the file, and the boxes show their
        // default texts again.
        Click(Control("btn_Right1"));
        Assert.Null(SaveDataInit.JsonRoot().Form.Trans.FromLanguagle);
        Assert.Equal("扩展8", Control("cbo_BeginChar").Text);
        Assert.Equal("截图OCR", Control("lbl_OcrListen").Text);
    }

    [Fact]
    public void Account_RegisterLoginVipAndLogout_GoThroughTheSignInService()
    {
        using (StandIn accounts = new StandIn("account_server.py"))
        {
            ChangeSettings(s => s.Set.AccountApiUrl = accounts.Url);
            // SignIn takes a flag, a name and a password, and returns whether the service accepted
            // them. The wrong password is refused, and the right one is accepted and saves the
            // name under Information.Account.
            Assert.True(Run<bool>("SignIn", true, "amy", "secret"));
            Assert.False(Run<bool>("SignIn", false, "amy", "wrong"));
            Assert.True(Run<bool>("SignIn", false, "amy", "secret"));
            Assert.Equal("amy", SaveDataInit.JsonRoot().Information.Account);

            Choose("cbo_VipOrFunction", "Vip查询");
            // The VIP query and the logout finish asynchronously, so each waits for the exact text
            // it should leave in the second state line. Logging out clears the saved account.
            Pump(() => Text("txt_State2") == "未开通VIP");

            Choose("btn_Right_2", "登出");
            Pump(() => Text("txt_State2") == "请先登录");
            Assert.Null(SaveDataInit.JsonRoot().Information.Account);
        }
    }

    [Fact]
    public void CaptureMessages_HideAndShowTheWindow_AndTakeUpWrittenSettings()
    {
        // 0x0312 is WM_HOTKEY; the id is passed as the third argument.
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 701);
        Assert.False(form.Visible);
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 702);
        Assert.True(form.Visible);

        SaveStatus.Root written = SaveDataInit.JsonRoot();
        written.OCRPlus.LeftorRight = "从右向左";
        SaveDataInit.Write(written);
        // Id 10086 follows a direct write of the settings file, and the written value must still
        // be there afterwards. So the window takes up what was written instead of saving its older
        // copy over it.
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 10086);
        Assert.Equal("从右向左", SaveDataInit.JsonRoot().OCRPlus.LeftorRight);
    }

    [Fact]
    public void Closing_HidesToTheTray_OnlyWhenTheSettingSaysSo()
    {
        // With this value, Close only hides the window and leaves it undisposed; with null, Close
        // disposes it.
        ChangeSettings(s => s.Set.IsClosing = "最小化到托盘");
        form.Close();
        Assert.False(form.IsDisposed);
        Assert.False(form.Visible);
        // The tray icon brings it back.
        Call(form, "notifyIcon1_Click", form, EventArgs.Empty);
        Assert.True(form.Visible);

        ChangeSettings(s => s.Set.IsClosing = null);
        form.Close();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void TitleAndCells_ArePaintedWithTheirBorders()
    {
        GridPanel panes = Field<GridPanel>(form, "multiplayer");
        using (Bitmap bitmap = new Bitmap(300, 40))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.White);
            // Paints the title into a 300×40 bitmap, which is then sampled along row 20.
            Call(form, "pnlTitle_Paint", form, new PaintEventArgs(g, new Rectangle(0, 0, 300, 40)));
            // The icon at x 8 to 24 and the title from x 30; nothing left of the icon.
            Func<int, bool> ink = x => bitmap.GetPixel(x, 20).ToArgb() != Color.White.ToArgb();
            Assert.DoesNotContain(Enumerable.Range(0, 8), x => ink(x));
            Assert.Contains(Enumerable.Range(8, 16), x => ink(x));
            Assert.Contains(Enumerable.Range(30, 270), x => ink(x));

            Rectangle cell = new Rectangle(10, 5, 100, 30);
            // The cell spans x 10 to 109 and y 5 to 34. So (10,20) lies on its left edge and
            // (60,34) on its bottom edge, and both must be in the border colour.
            Call(form, "multiplayer_CellPaint", panes, new TableLayoutCellPaintEventArgs(g, cell, cell, 0, 0));
            Assert.Equal(panes.BorderColor.ToArgb(), bitmap.GetPixel(10, 20).ToArgb());
            Assert.Equal(panes.BorderColor.ToArgb(), bitmap.GetPixel(60, 34).ToArgb());
        }
    }

    [Fact]
    public void PaneButtons_CollapseTheirPane_AndGiveItBack()
    {
        ColumnStyle right = Field<GridPanel>(form, "multiplayer").ColumnStyles[1];
        // The button toggles column 1: it first takes an absolute width equal to the button's own,
        // then goes back to 50 percent.
        Click(Control("cbo_ToolLB_2"));
        Assert.Equal(SizeType.Absolute, right.SizeType);
        Assert.Equal(Control("cbo_ToolLB_2").Width, right.Width);
        Click(Control("cbo_ToolLB_2"));
        Assert.Equal(SizeType.Percent, right.SizeType);
        Assert.Equal(50F, right.Width);
    }

    [Fact]
    public void KeysButton_OpensTheKeyPanel()
    {
        Press(Control("btn_ChangeKeys"));
        // Exactly one key panel must be open after the press.
        ApiKeyPanel panel = Assert.Single(Application.OpenForms.OfType<ApiKeyPanel>());
        panel.Close();
    }

    [Fact]
    public void History_ShowsThisRunsResults_FeedbackKeepsTheLastOne()
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        {
            ChangeSettings(s => s.Set.OcrApiUrl = ocr.Url + "/text");
            // The server stops at the end of this block, before the history is opened, and the
            // result is still listed there.
            Run("RecogniseFile", TextImage("Hello OCR 123"), false);
        }
        Press(Control("btn_History"));
        // The newest FmPasteString window is the one taken.
        CatchTools.FmPasteString history = Application.OpenForms.OfType<CatchTools.FmPasteString>().Last();
        Assert.Equal("Hello OCR 123", history.Controls.Find("richTextBox1", true).Single().Text.Trim());
        history.Dispose();

        // out2 still shows an earlier text's translation: it is not this text's.
        Control("out2").Text = "你好 世界";
        // Feedback stores out1's text and one image; out2 is left out because it holds an earlier
        // translation.
        Press(Control("btn_Feedback"));
        string feedback = Path.Combine(dir, "Feedback");
        Assert.Equal("Hello OCR 123", File.ReadAllText(Assert.Single(Directory.GetFiles(feedback, "*.txt"))).Trim());
        Assert.Single(Directory.GetFiles(feedback, "*.png"));
    }

    [Fact]
    public void HelpMenu_ShowsWhereTheSettingsAndServicesAre()
    {
        // This URL only has to appear in the help text.
        ChangeSettings(s => s.Set.OcrApiUrl = "http://127.0.0.1:1/image");
        TabStrip help = Field<TabStrip>(form, "tab_Help");
        Click(help);
        ContextMenuStrip menu = Field<ContextMenuStrip>(help, "menu");
        // The help menu's first item opens a text window that must show the settings path and the
        // OCR address.
        menu.Items[0].PerformClick();
        menu.Close();
        CatchTools.FmPasteString window = Application.OpenForms.OfType<CatchTools.FmPasteString>().Last();
        string text = window.Controls.Find("richTextBox1", true).Single().Text;
        window.Dispose();
        Assert.Contains(SaveDataInit.DataPath, text);
        Assert.Contains("http://127.0.0.1:1/image", text);
    }

    private string TextImage(string text)
    {
        // A 32-hex-digit GUID name keeps each image file distinct within the folder.
        string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".png");
        using (Bitmap bitmap = new Bitmap(640, 120))
        using (Graphics g = Graphics.FromImage(bitmap))
        using (Font font = new Font("DejaVu Sans", 36))
        {
            g.Clear(Color.White);
            // Draws black 36-point DejaVu Sans on white at (20,25), for the OCR server to read.
            g.DrawString(text, font, Brushes.Black, 20, 25);
            bitmap.Save(file);
        }
        return file;
    }

    private Control Control(string name)
    {
        return Field<Control>(form, name);
    }

    private string Text(string name)
    {
        return Control(name).Text;
    }

    /// <summary>Picks the item from the box's drop-down, as a click on it does.</summary>
    private void Choose(string box, string item)
    {
        Click(Control(box));
        ContextMenuStrip menu = Field<ContextMenuStrip>(Control(box), "listMenu");
        // First throws when no item has that text, so a wrong name fails the test here.
        menu.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        menu.Close();
    }

    /// <summary>Runs one of the window's asynchronous jobs and pumps its messages until it ends.</summary>
    private T Run<T>(string job, params object[] args)
    {
        // Call invokes the private job by reflection, and its return value is cast to the Task it
        // yields.
        Task<T> task = (Task<T>)Call(form, job, args);
        Pump(() => task.IsCompleted);
        // Result rethrows a failure wrapped in an AggregateException.
        return task.Result;
    }

    private void Run(string job, params object[] args)
    {
        Task task = (Task)Call(form, job, args);
        Pump(() => task.IsCompleted);
        // GetResult rethrows a failure as the job's own exception, unwrapped.
        task.GetAwaiter().GetResult();
    }

    /// <summary>A stand-in server of stubs/servers, on a free loopback port until disposed.</summary>
    private sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public readonly string Url;

        public StandIn(string script, [CallerFilePath] string here = "")
        {
            // CallerFilePath gives this source file's path at build time. The folder two levels up
            // from it holds stubs/servers.
            string path = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(here)), "stubs", "servers", script);
            // Port 0 leaves the choice of a free port to the script.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + path + "\" --port 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            Task<string> line = process.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(TimeSpan.FromSeconds(20)), script + " did not start");
            // The script's first output line is "listening on " followed by its URL, and it must
            // arrive within 20 seconds.
            Url = line.Result.Substring("listening on ".Length);
        }

        public void Dispose()
        {
            // Kills only a still-running process, then waits up to 5 seconds for it to end.
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit(5000);
            process.Dispose();
        }
    }
}
