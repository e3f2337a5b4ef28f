using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CatchTools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelnoVel;

/// <summary>
/// The main window's jobs: OCR of a capture or an image file through the OCR web API, the
/// translation pane, the capture tools, the account, and the messages the capture part sends.
/// </summary>
public sealed partial class MainForm {
    /// <summary>cbo_Style2's item for the custom translation engine (settings Custrans).</summary>
    private const int CustomEngine = 2025566433;

    /// <summary>Set.IsClosing's value that makes closing the window hide it to the tray.</summary>
    private const string HideToTray = "最小化到托盘";

    private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

    /// <summary>This run's recognised texts, oldest first (btn_History).</summary>
    private readonly List<string> history = new List<string>();

    /// <summary>The image and text recognised last (btn_Feedback).</summary>
    private Image lastImage;
    private string lastText;
    /// <summary>The translation of lastText; null when it was not translated.</summary>
    private string lastTranslation;

    /// <summary>The option boxes' texts as the designer set them (the defaults btn_Default brings back).</summary>
    private Dictionary<FlatButton, string> defaultChoices;

    /// <summary>Set while the code itself changes an option box, so the change is not stored again.</summary>
    private bool restoring;

    /// <summary>Set while the window is hidden for a capture (HideForCapture, message 701; 702 shows it).</summary>
    private bool hiddenForCapture;

    /// <summary>The sign-in service's session; null when logged out.</summary>
    private string token;

    /// <summary>
    /// Called once the window is loaded: the stored choices shown in the option boxes, the folder
    /// RunCatch.Paste copies image files to, the help menu's handler and the bars' icons.
    /// </summary>
    private void StartJobs() {
        defaultChoices = new[] { cbo_Style, lbl_OcrListen, cbo_BeginChar, cbo_BeginChar_2 }.ToDictionary(b => b, b => b.Text);
        SaveStatus.Form form = settings.Form;
        SetChoices(form.OCR.OCRInterface, form.OCR.OCRLanguagle, form.Trans.FromLanguagle, form.Trans.ToLanguagle);
        runCatch.TempPath = SaveDataInit.GifTextDataPath;
        runCatch.init();
        tab_Help.ItemSelected += tab_Help_ItemSelected;
        ShowIcons();
    }

    /// <summary>The bars' icon buttons get no image from the designer: they are drawn here.</summary>
    private void ShowIcons() {
        Color color = txt_State.ForeColor;
        btn_Screenshot.Image = ImageHelp.CreateOCR(color);
        btn_Screenshot2.Image = ImageHelp.CreateOCR(color);
        btn_File.Image = ImageHelp.CreatePaste(color);
        btn_File2.Image = ImageHelp.CreatePaste(color);
        btn_History.Image = ImageHelp.CreateCopy(color);
        btn_History2.Image = ImageHelp.CreateCopy(color);
        btn_Feedback.Image = ImageHelp.CreateText(color);
        btn_Feedback2.Image = ImageHelp.CreateText(color);
        btn_ChangeKeys.Image = ImageHelp.CreateTable(color);
        btn_Default.Image = ImageHelp.CreateUndo(color);
    }

    private void SetChoices(string style, string language, string from, string to) {
        restoring = true;
        try {
            cbo_Style.Text = style ?? defaultChoices[cbo_Style];
            lbl_OcrListen.Text = language ?? defaultChoices[lbl_OcrListen];
            cbo_BeginChar.Text = from ?? defaultChoices[cbo_BeginChar];
            cbo_BeginChar_2.Text = to ?? defaultChoices[cbo_BeginChar_2];
        } finally {
            restoring = false;
        }
    }

    /// <summary>"默认": the main window's choices go back to their defaults, in the settings too.</summary>
    private void DefaultChoices() {
        SaveDataInit.Change(s => {
            s.Form.OCR = new SaveStatus.OCR();
            s.Form.Trans = new SaveStatus.Trans();
        });
        SetChoices(null, null, null, null);
        txt_State.Text = "已恢复默认设置";
    }

    /// <summary>
    /// The option boxes: the tool menus run their job, the account menus their action, the others
    /// keep their choice in the settings for the next capture or translation.
    /// </summary>
    private void ApplyOption(FlatButton box) {
        if (restoring || settings == null) {
            return;
        }
        if (box == cbo_Toolslx || box == cbo_Style_2) {
            // After the menu has closed, so the overlay opens over a quiet window.
            BeginInvoke((Action)(() => RunTool(box.Text, box == cbo_Style_2)));
        } else if (box == cbo_VipOrFunction) {
            if (box.Text == "Vip查询") {
                QueryVip();
            }
        } else if (box == btn_Right_2) {
            if (box.Text == "登出") {
                Logout();
            }
        } else if (box == cbo_Style) {
            SaveDataInit.Change(s => s.Form.OCR.OCRInterface = box.Text);
        } else if (box == lbl_OcrListen) {
            SaveDataInit.Change(s => s.Form.OCR.OCRLanguagle = box.Text);
        } else if (box == cbo_BeginChar) {
            SaveDataInit.Change(s => s.Form.Trans.FromLanguagle = box.Text);
        } else if (box == cbo_BeginChar_2) {
            SaveDataInit.Change(s => s.Form.Trans.ToLanguagle = box.Text);
        }
    }

    /// <summary>lbl_Left1_2: the source and target languages change places.</summary>
    private void SwapLanguages() {
        string from = cbo_BeginChar.Text;
        cbo_BeginChar.Text = cbo_BeginChar_2.Text;
        cbo_BeginChar_2.Text = from;
    }

    #region OCR

    /// <summary>Screenshot button of either pane: capture, recognise, and on the right also translate.</summary>
    private async void CaptureAndRecognise(bool translate) {
        HideForCapture();
        Image image = null;
        try {
            image = runCatch.QuickCatch();
        } catch (ArgumentException) {
            // An empty selection cannot be cut out of the screen.
        }
        if (image == null) {
            txt_State.Text = "没有截取到图片";
            return;
        }
        await Recognise(image, translate);
    }

    /// <summary>File button of either pane: asks for an image file and recognises it.</summary>
    private void ChooseFile(bool translate) {
        using (OpenFileDialog dialog = new OpenFileDialog()) {
            dialog.Title = "选择图片";
            dialog.Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff|所有文件|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK) {
                _ = RecogniseFile(dialog.FileName, translate);
            }
        }
    }

    private async Task RecogniseFile(string path, bool translate) {
        Image image;
        try {
            using (Image file = Image.FromFile(path)) {
                image = new Bitmap(file);
            }
        } catch (Exception ex) when (ex is OutOfMemoryException || ex is ArgumentException || ex is IOException) {
            // GDI+ tells a file it cannot read as an image by OutOfMemoryException.
            txt_State.Text = "不是图片文件：" + Path.GetFileName(path);
            return;
        }
        await Recognise(image, translate);
    }

    /// <summary>
    /// Sends the image to the OCR web API with the left bar's choices and puts the text in out1;
    /// with translate, its translation goes to out2.
    /// </summary>
    private async Task Recognise(Image image, bool translate) {
        string text = await OcrText(image);
        if (text != null) {
            await ShowResult(text, image, translate);
        }
    }

    /// <summary>The recognised text (of the image, if one) into out1 and this run's history; with translate, on to out2.</summary>
    private async Task ShowResult(string text, Image image, bool translate) {
        lastImage = image;
        lastText = text;
        lastTranslation = null;
        history.Add(text);
        out1.Text = text;
        txt_State.Text = text.Length == 0 ? "没有识别到文字" : "识别完成";
        if (translate && text.Length > 0) {
            await Translate(text);
        }
    }

    /// <summary>The recognised text, or null when the service could not be asked (told in txt_State).</summary>
    private async Task<string> OcrText(Image image) {
        SaveStatus.Root root = SaveDataInit.JsonRoot();
        string url = root.Set.OcrApiUrl;
        if (string.IsNullOrWhiteSpace(url)) {
            txt_State.Text = "没有设置OCR服务地址";
            return null;
        }
        byte[] png;
        using (MemoryStream stream = new MemoryStream()) {
            image.Save(stream, ImageFormat.Png);
            png = stream.ToArray();
        }
        url += (url.Contains("?") ? "&" : "?") + "lang=" + Uri.EscapeDataString(root.Form.OCR.OCRLanguagle ?? lbl_OcrListen.Text)
            + "&style=" + Uri.EscapeDataString(root.Form.OCR.OCRInterface ?? cbo_Style.Text);
        txt_State.Text = "识别中…";
        try {
            using (ByteArrayContent content = new ByteArrayContent(png)) {
                content.Headers.ContentType = new MediaTypeHeaderValue("image/png");
                return ReadOcrAnswer(await Post(url, content));
            }
        } catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException || ex is InvalidDataException) {
            txt_State.Text = "识别失败：" + ex.Message;
            return null;
        }
    }

    /// <summary>
    /// Reads the OCR web API's answer in either of its shapes: the text answer (MatchModel, one
    /// line per result) or the image answer (DocumentModel, one line per block line).
    /// </summary>
    private static string ReadOcrAnswer(string json) {
        JObject answer = JObject.Parse(json);
        if (answer["result"] != null) {
            MatchModel.MatchResult match = answer.ToObject<MatchModel.MatchResult>();
            return string.Join("\r\n", (match.result ?? new List<MatchModel.Capture>()).Select(c => c.content));
        }
        if (answer["data"] != null) {
            DocumentModel.Document document = answer.ToObject<DocumentModel.Document>();
            IEnumerable<DocumentModel.Line> lines = document.Body?.block ?? new List<DocumentModel.Line>();
            return string.Join("\r\n", lines.Select(line => string.Concat(
                (line.Words ?? new List<DocumentModel.Word>()).SelectMany(w => w.Tokens ?? new List<DocumentModel.Token>()).Select(t => t.content))));
        }
        throw new InvalidDataException("OCR服务的回答里没有识别结果");
    }

    /// <summary>Posts the content and returns the answer's body; an error status throws.</summary>
    private static async Task<string> Post(string url, HttpContent content) {
        using (HttpResponseMessage response = await http.PostAsync(url, content)) {
            string body = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode) {
                throw new HttpRequestException((int)response.StatusCode + " " + body);
            }
            return body;
        }
    }

    #endregion

    #region Translation

    /// <summary>
    /// Translates with the engine chosen in cbo_Style2 into out2. Only the custom engine has a
    /// client: Custrans_url is its address and Custrans_json the request body, in which {text},
    /// {from} and {to} stand for the text and the two languages' codes; the answer's body is the
    /// translation.
    /// </summary>
    private async Task Translate(string text) {
        if (!CustomEngineChosen()) {
            return;
        }
        SaveStatus.Root root = SaveDataInit.JsonRoot();
        SaveStatus.Custrans custom = root.Custrans;
        if (custom == null || string.IsNullOrWhiteSpace(custom.Custrans_url) || string.IsNullOrWhiteSpace(custom.Custrans_json)) {
            txt_State2.Text = "没有设置自定义翻译的地址和请求";
            return;
        }
        string body = custom.Custrans_json
            .Replace("{text}", JsonText(text))
            .Replace("{from}", JsonText(LanguageCode(custom, root.Form.Trans.FromLanguagle ?? cbo_BeginChar.Text)))
            .Replace("{to}", JsonText(LanguageCode(custom, root.Form.Trans.ToLanguagle ?? cbo_BeginChar_2.Text)));
        txt_State2.Text = "翻译中…";
        try {
            using (StringContent content = new StringContent(body, Encoding.UTF8, "application/json")) {
                out2.Text = await Post(custom.Custrans_url, content);
                if (text == lastText) {
                    lastTranslation = out2.Text;
                }
            }
            txt_State2.Text = "翻译完成";
        } catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException) {
            txt_State2.Text = "翻译失败：" + ex.Message;
        }
    }

    /// <summary>Says in txt_State2 which engine is chosen, and whether it can translate.</summary>
    private bool CustomEngineChosen() {
        bool custom = cbo_Style2.Text == StringResources.Get(CustomEngine);
        txt_State2.Text = custom ? "翻译引擎：" + cbo_Style2.Text : cbo_Style2.Text + " 不能翻译，请选择自定义翻译";
        return custom;
    }

    /// <summary>
    /// The code Custrans keeps for a language under its name (Custrans_英语 …); a language it has
    /// no code for is sent as it is named.
    /// </summary>
    private static string LanguageCode(SaveStatus.Custrans custom, string language) {
        string code = typeof(SaveStatus.Custrans).GetProperty("Custrans_" + language)?.GetValue(custom) as string;
        return string.IsNullOrEmpty(code) ? language : code;
    }

    /// <summary>The text as the inside of a JSON string.</summary>
    private static string JsonText(string text) {
        string quoted = JsonConvert.ToString(text ?? "");
        return quoted.Substring(1, quoted.Length - 2);
    }

    #endregion

    #region Capture tools

    /// <summary>
    /// Runs the capture job of the tool menus' item, told apart by its string id. A capture that
    /// the user sends to recognition in the overlay is recognised (and translated from the right
    /// pane's menu).
    /// </summary>
    private void RunTool(string item, bool translate) {
        HideForCapture();
        if (item == StringResources.Get(2025568882)) {
            Image image = runCatch.Catch(true, out string flag);
            if (image == null && RunCatch.R_Status == "竖排识别增强") {
                RunCatch.R_Status = "";
                _ = RecogniseColumns(RunCatch.ResultImages, translate);
            } else if (image != null && !string.IsNullOrEmpty(runCatch.OCRresult)) {
                _ = Recognise(image, translate);
            }
        } else if (item == "扩展8") {
            runCatch.MultiCatch();
        } else if (item == StringResources.Get(2025567109)) {
            runCatch.QuickGif();
        }
    }

    /// <summary>The column images of the overlay's vertical mode, recognised one after the other.</summary>
    private async Task RecogniseColumns(List<Image> images, bool translate) {
        List<string> texts = new List<string>();
        foreach (Image image in images ?? new List<Image>()) {
            string text = await OcrText(image);
            if (text == null) {
                return;
            }
            texts.Add(text);
        }
        await ShowResult(string.Join("\r\n", texts), null, translate);
    }

    #endregion

    #region Window

    /// <summary>
    /// The window (and the closed menu's drop-down) off the screen, and the windows behind
    /// repainted, before the capture freezes the screen; 702 shows it again.
    /// </summary>
    private void HideForCapture() {
        hiddenForCapture = Visible;
        Hide();
        // Under X11 the windows below repaint the uncovered area when their events are handled.
        Application.DoEvents();
        System.Threading.Thread.Sleep(100);
        Application.DoEvents();
    }

    /// <summary>Messages of the capture part (0x0312 with 701, 702, 10086, 1002).</summary>
    protected override void WndProc(ref Message m) {
        if (m.Msg == 0x0312) {
            switch ((int)m.WParam) {
                case 701:
                    // The overlay is up: the window keeps out of it.
                    hiddenForCapture |= Visible;
                    Hide();
                    return;
                case 702:
                    if (hiddenForCapture) {
                        hiddenForCapture = false;
                        Show();
                        Activate();
                    }
                    return;
                case 10086:
                    // Settings the capture part wrote to Datatemp become the program's settings.
                    SaveDataInit.Save(JsonConvert.DeserializeObject<SaveStatus.Root>(TxtHelper.ReadAllText(SaveDataInit.Datatemp)));
                    return;
                case 1002:
                    txt_State.Text = "已复制带阴影的图片";
                    return;
            }
        }
        base.WndProc(ref m);
    }

    /// <summary>Closing hides the window to the tray when Set.IsClosing says so; else the program ends.</summary>
    private void CloseOrHide(FormClosingEventArgs e) {
        if (e.CloseReason == CloseReason.UserClosing && SaveDataInit.JsonRoot().Set.IsClosing == HideToTray) {
            e.Cancel = true;
            Hide();
            return;
        }
        notifyIcon1.Visible = false;
    }

    /// <summary>The title bar: the window's icon and title.</summary>
    private void PaintTitle(Graphics g) {
        int x = 8;
        if (Icon != null) {
            g.DrawIcon(Icon, new Rectangle(x, (pnlTitle.Height - 16) / 2, 16, 16));
            x += 22;
        }
        TextRenderer.DrawText(g, Text, Font, new Rectangle(x, 0, pnlTitle.Width - x, pnlTitle.Height), ForeColor,
            TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }

    /// <summary>Each cell's border, seen where a text box's margin leaves it free.</summary>
    private void PaintCell(TableLayoutCellPaintEventArgs e) {
        using (Pen pen = new Pen(multiplayer.BorderColor)) {
            Rectangle r = e.CellBounds;
            e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    /// <summary>Collapses a pane to its bar's toggle button, or gives it back its half.</summary>
    private void TogglePane(int column, Control button) {
        ColumnStyle style = multiplayer.ColumnStyles[column];
        if (style.SizeType == SizeType.Percent) {
            style.SizeType = SizeType.Absolute;
            style.Width = button.Width;
        } else {
            style.SizeType = SizeType.Percent;
            style.Width = 50F;
        }
        multiplayer.PerformLayout();
    }

    /// <summary>This run's recognised texts in a text window.</summary>
    private void ShowHistory() {
        if (history.Count == 0) {
            txt_State.Text = "本次还没有识别结果";
            return;
        }
        FmPasteString window = new FmPasteString();
        window.SendTxt(string.Join("\r\n\r\n", history));
        window.Show();
    }

    /// <summary>
    /// Feedback on the last result: its image, recognised text and translation are kept in the
    /// data folder's Feedback folder, to be handed on.
    /// </summary>
    private void SaveFeedback() {
        if (lastText == null) {
            txt_State.Text = "还没有可反馈的识别结果";
            return;
        }
        string folder = SaveDataInit.GifTextDataPath + "Feedback\\";
        string name = folder + DateTime.Now.ToString("yyyyMMddHHmmss");
        TxtHelper.Write(name + ".txt", lastText + "\r\n\r\n" + lastTranslation);
        if (lastImage != null) {
            using (FileStream file = File.Create(name + ".png")) {
                lastImage.Save(file, ImageFormat.Png);
            }
        }
        txt_State.Text = "反馈已保存到 " + folder;
    }

    /// <summary>The help menu: what the program holds about itself.</summary>
    private void tab_Help_ItemSelected(object sender, EventArgs e) {
        SaveStatus.Root root = SaveDataInit.JsonRoot();
        StringBuilder help = new StringBuilder();
        help.AppendLine(tab_Help.SelectedItem);
        help.AppendLine(Application.ProductName + " " + Application.ProductVersion);
        help.AppendLine("设置文件：" + SaveDataInit.DataPath);
        help.AppendLine("OCR服务：" + root.Set.OcrApiUrl);
        help.AppendLine("登录服务：" + root.Set.AccountApiUrl);
        help.AppendLine("自定义翻译：" + root.Custrans?.Custrans_url);
        FmPasteString window = new FmPasteString();
        window.SendTxt(help.ToString());
        window.Show();
    }

    #endregion

    #region Account

    /// <summary>Register or log in through a dialog asking for the account and password.</summary>
    private void ShowAccountDialog(bool register) {
        string title = register ? "注册" : "登录";
        ResultForm dialog = new ResultForm();
        dialog.Text = title;
        dialog.firstCaption.Text = "账户";
        dialog.secondCaption.Text = "密码";
        dialog.saveButton.Text = title;
        dialog.firstBox.Text = SaveDataInit.JsonRoot().Information.Account;
        dialog.secondBox.UseSystemPasswordChar = true;
        dialog.saveButton.Click += async (s, a) => {
            if (await SignIn(register, dialog.firstBox.Text.Trim(), dialog.secondBox.Text)) {
                dialog.Close();
            }
        };
        dialog.Show(this);
    }

    /// <summary>Registers or logs in; a login keeps the session and puts the account name in settings.Information.</summary>
    private async Task<bool> SignIn(bool register, string account, string password) {
        JObject answer = await AskAccountService(register ? "register" : "login", new JObject { ["account"] = account, ["password"] = password });
        if (answer == null) {
            return false;
        }
        txt_State2.Text = (string)answer["message"];
        if (answer.Value<bool?>("success") != true) {
            return false;
        }
        if (!register) {
            token = (string)answer["token"];
            SaveDataInit.Change(s => s.Information.Account = account);
            txt_State2.Text = "已登录：" + account;
        }
        return true;
    }

    private async void Logout() {
        if (token != null) {
            await AskAccountService("logout", new JObject { ["token"] = token });
        }
        token = null;
        SaveDataInit.Change(s => s.Information.Account = null);
        txt_State2.Text = "请先登录";
    }

    /// <summary>"Vip查询" (and the timer): the account's VIP state, in txt_State2.</summary>
    private async void QueryVip() {
        if (token == null) {
            txt_State2.Text = "请先登录";
            return;
        }
        JObject answer = await AskAccountService("vip", new JObject { ["token"] = token });
        if (answer != null) {
            txt_State2.Text = (string)answer["message"];
        }
    }

    /// <summary>The sign-in service's answer, or null when it could not be asked (told in txt_State2).</summary>
    private async Task<JObject> AskAccountService(string route, JObject request) {
        string url = SaveDataInit.JsonRoot().Set.AccountApiUrl;
        if (string.IsNullOrWhiteSpace(url)) {
            txt_State2.Text = "没有设置登录服务地址";
            return null;
        }
        try {
            using (StringContent content = new StringContent(request.ToString(), Encoding.UTF8, "application/json")) {
                return JObject.Parse(await Post(url.TrimEnd('/') + "/" + route, content));
            }
        } catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException) {
            txt_State2.Text = "登录服务出错：" + ex.Message;
            return null;
        }
    }

    #endregion
}
