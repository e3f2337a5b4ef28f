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
using Timer = System.Windows.Forms.Timer;
using VelnoVel;
using Xunit;

// The main window's jobs, run through MainForm against the stand-in servers of stubs/servers,
// which each test starts on a free loopback port and stops.
[Collection("Settings file")]
public class MainWindowJobsTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "ocr-jobs-" + Guid.NewGuid().ToString("N"));
    private readonly string[] oldPaths = { SaveDataInit.GifTextDataPath, SaveDataInit.DataPath, SaveDataInit.Datatemp };
    private readonly MainForm form;

    public MainWindowJobsTests()
    {
        Directory.CreateDirectory(dir);
        SaveDataInit.GifTextDataPath = dir + "/";
        SaveDataInit.DataPath = dir + "/Data";
        SaveDataInit.Datatemp = dir + "/Datatemp";
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        form = new MainForm();
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        form.Dispose();
        SaveDataInit.GifTextDataPath = oldPaths[0];
        SaveDataInit.DataPath = oldPaths[1];
        SaveDataInit.Datatemp = oldPaths[2];
        Directory.Delete(dir, true);
    }

    [Theory]
    [InlineData("/image")]
    [InlineData("/text")]
    public void ImageFile_IsRecognisedIntoOut1_FromEitherAnswerShape(string path)
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        {
            Change(s => s.Set.OcrApiUrl = ocr.Url + path);
            Run("RecogniseFile", TextImage("Hello OCR 123"), false);
            Assert.Equal("Hello OCR 123", Text("out1").Trim());
            Assert.Equal("识别完成", Text("txt_State"));
        }
    }

    [Fact]
    public void NonImageFile_AndBlankImage_AreToldInTheStateLine()
    {
        using (StandIn ocr = new StandIn("ocr_server.py"))
        {
            Change(s => s.Set.OcrApiUrl = ocr.Url + "/image");
            string notImage = Path.Combine(dir, "note.png");
            File.WriteAllText(notImage, "no picture here");
            Run("RecogniseFile", notImage, false);
            Assert.Equal("不是图片文件：note.png", Text("txt_State"));

            Run("RecogniseFile", TextImage(""), false);
            Assert.Equal("没有识别到文字", Text("txt_State"));
            Assert.Equal("", Text("out1"));
        }
    }

    [Fact]
    public void ScreenshotButton_CancelledCapture_IsToldInTheStateLine()
    {
        bool overlay = false;
        using (Timer closer = CloseOverlay(area => overlay = true))
        {
            typeof(MainForm).GetMethod("CaptureAndRecognise", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { false });
        }
        Assert.True(overlay);
        Assert.Equal("没有截取到图片", Text("txt_State"));
        Assert.True(form.Visible);
    }

    [Theory]
    [InlineData("2025568882", false)]
    [InlineData("扩展8", true)]
    public void ToolMenu_RunsTheChosenCaptureJob(string item, bool multi)
    {
        bool? seenMulti = null;
        using (Timer closer = CloseOverlay(area => seenMulti = area.IsMulti))
        {
            Choose("cbo_Toolslx", int.TryParse(item, out int id) ? StringResources.Get(id) : item);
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
            Change(s =>
            {
                s.Set.OcrApiUrl = ocr.Url + "/text";
                s.Custrans = new SaveStatus.Custrans { Custrans_url = translator.Url, Custrans_json = "{\"text\":\"{text}\",\"from\":\"{from}\",\"to\":\"{to}\"}" };
            });
            Control("cbo_Style2").Text = StringResources.Get(2025566351);
            Run("RecogniseFile", TextImage("hello world"), true);
            Assert.Equal("hello world", Text("out1").Trim());
            Assert.Equal("", Text("out2"));
            Assert.Contains("不能翻译", Text("txt_State2"));

            Control("cbo_Style2").Text = StringResources.Get(2025566433);
            Run("RecogniseFile", TextImage("hello world"), true);
            Assert.Equal("你好 世界", Text("out2"));
            Assert.Equal("翻译完成", Text("txt_State2"));
        }
    }

    [Fact]
    public void OptionBoxes_KeepTheirChoice_SwapAndDefaultChangeItBack()
    {
        Control("lbl_OcrListen").Text = StringResources.Get(2025569906);
        Control("cbo_BeginChar").Text = StringResources.Get(2025569895);
        Control("cbo_BeginChar_2").Text = StringResources.Get(2025569900);
        Raise(Control("lbl_Left1_2"), "OnClick", EventArgs.Empty);
        SaveStatus.Form chosen = SaveDataInit.JsonRoot().Form;
        Assert.Equal(StringResources.Get(2025569906), chosen.OCR.OCRLanguagle);
        Assert.Equal(StringResources.Get(2025569900), chosen.Trans.FromLanguagle);
        Assert.Equal(StringResources.Get(2025569895), chosen.Trans.ToLanguagle);

        Raise(Control("btn_Right1"), "OnClick", EventArgs.Empty);
        Assert.Null(SaveDataInit.JsonRoot().Form.Trans.FromLanguagle);
        Assert.Equal("扩展8", Control("cbo_BeginChar").Text);
        Assert.Equal("截图OCR", Control("lbl_OcrListen").Text);
    }

    [Fact]
    public void Account_RegisterLoginVipAndLogout_GoThroughTheSignInService()
    {
        using (StandIn accounts = new StandIn("account_server.py"))
        {
            Change(s => s.Set.AccountApiUrl = accounts.Url);
            Assert.True(Run<bool>("SignIn", true, "amy", "secret"));
            Assert.False(Run<bool>("SignIn", false, "amy", "wrong"));
            Assert.True(Run<bool>("SignIn", false, "amy", "secret"));
            Assert.Equal("amy", SaveDataInit.JsonRoot().Information.Account);

            Choose("cbo_VipOrFunction", "Vip查询");
            Pump(() => Text("txt_State2") == "未开通VIP");

            Choose("btn_Right_2", "登出");
            Pump(() => Text("txt_State2") == "请先登录");
            Assert.Null(SaveDataInit.JsonRoot().Information.Account);
        }
    }

    [Fact]
    public void CaptureMessages_HideAndShowTheWindow_AndTakeUpWrittenSettings()
    {
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 701);
        Assert.False(form.Visible);
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 702);
        Assert.True(form.Visible);

        SaveStatus.Root written = SaveDataInit.JsonRoot();
        written.OCRPlus.LeftorRight = "从右向左";
        SaveDataInit.Write(written);
        CatchTools.NativeMethod.SendMessage(form.Handle, 0x0312, 10086);
        Assert.Equal("从右向左", SaveDataInit.JsonRoot().OCRPlus.LeftorRight);
    }

    [Fact]
    public void Closing_HidesToTheTray_OnlyWhenTheSettingSaysSo()
    {
        Change(s => s.Set.IsClosing = "最小化到托盘");
        form.Close();
        Assert.False(form.IsDisposed);
        Assert.False(form.Visible);

        Change(s => s.Set.IsClosing = null);
        form.Show();
        form.Close();
        Assert.True(form.IsDisposed);
    }

    /// <summary>Closes the capture overlay as soon as it is open, after showing it to seen.</summary>
    private static Timer CloseOverlay(Action<CatchTools.DrawArea> seen)
    {
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            CatchTools.DrawArea area = Application.OpenForms.OfType<CatchTools.DrawArea>().FirstOrDefault();
            if (area != null && area.Visible)
            {
                timer.Stop();
                seen(area);
                area.Close();
            }
        };
        timer.Start();
        return timer;
    }

    private void Change(Action<SaveStatus.Root> change)
    {
        SaveStatus.Root root = SaveDataInit.JsonRoot();
        change(root);
        SaveDataInit.Save(root);
    }

    private string TextImage(string text)
    {
        string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".png");
        using (Bitmap bitmap = new Bitmap(640, 120))
        using (Graphics g = Graphics.FromImage(bitmap))
        using (Font font = new Font("DejaVu Sans", 36))
        {
            g.Clear(Color.White);
            g.DrawString(text, font, Brushes.Black, 20, 25);
            bitmap.Save(file);
        }
        return file;
    }

    private Control Control(string name)
    {
        return (Control)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private string Text(string name)
    {
        return Control(name).Text;
    }

    /// <summary>Picks the item from the box's drop-down, as a click on it does.</summary>
    private void Choose(string box, string item)
    {
        Raise(Control(box), "OnClick", EventArgs.Empty);
        ContextMenuStrip menu = (ContextMenuStrip)typeof(CatchTools.ListButton).GetField("listMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control(box));
        menu.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        menu.Close();
    }

    private static void Raise(Control control, string method, EventArgs e)
    {
        MethodInfo raise = null;
        for (Type t = control.GetType(); raise == null; t = t.BaseType)
        {
            raise = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }
        raise.Invoke(control, new object[] { e });
    }

    /// <summary>Runs one of the window's asynchronous jobs and pumps its messages until it ends.</summary>
    private T Run<T>(string job, params object[] args)
    {
        Task<T> task = (Task<T>)typeof(MainForm).GetMethod(job, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        Pump(() => task.IsCompleted);
        return task.Result;
    }

    private void Run(string job, params object[] args)
    {
        Task task = (Task)typeof(MainForm).GetMethod(job, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        Pump(() => task.IsCompleted);
        task.GetAwaiter().GetResult();
    }

    private static void Pump(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    /// <summary>A stand-in server of stubs/servers, on a free loopback port until disposed.</summary>
    private sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public readonly string Url;

        public StandIn(string script, [CallerFilePath] string here = "")
        {
            string path = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(here)), "stubs", "servers", script);
            process = Process.Start(new ProcessStartInfo("python3", "\"" + path + "\" --port 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            Task<string> line = process.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(TimeSpan.FromSeconds(20)), script + " did not start");
            Url = line.Result.Substring("listening on ".Length);
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit(5000);
            process.Dispose();
        }
    }
}
