/*
 * Runs a borderless toolbar window that records the screen area under a GifFm's pictureBox1 into
 * an animated GIF and lets the user place text watermarks over it that are kept between sessions.
 * Start picks a transparent color from settings, opens an encoder on a temp file and starts two
 * timers: one advances the on-screen clock each second, the other captures a frame every
 * Fminterval ms, saves it as PNG and queues background work that processes the frame and appends
 * it to the encoder. Stoploading marshals to the UI thread, stops the timers, passes StopGif and a
 * progress callback to BackgroundTasks.IsEmpty, and then either pastes the finished file or offers
 * to save it. Watermark text is stored as JSON under local application data, written on each edit
 * and on close, and read back relative to the edge chosen in the settings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using VelnoVel.ImageUtil.Gif.Encoder;
using VelnoVel.ImageUtil.Gif.LegacyEncoder;
using Timer = System.Timers.Timer;

namespace CatchTools
{

    /// <summary>
    /// The toolbar form; _gifFm supplies the capture rectangle, and this form's Owner is closed
    /// along with it in FmClose.
    /// </summary>
    public class GifTool : Form
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms, which is why
        /// Numtimer_tick uses Invoke to update the clock.
        /// </summary>
        private Timer Numtimer;
        /// <summary>
        /// Fires every Fminterval ms and grabs one frame per tick; a tick that arrives while the
        /// previous capture is still running is skipped through inTimer.
        /// </summary>
        private Timer Capturetimer;
        /// <summary>
        /// Seconds shown on the clock; reset in Start and incremented after each display.
        /// </summary>
        private long TimeCount;
        /// <summary>
        /// Milliseconds between capture ticks, computed as 1000 / fps; with fps 15, integer
        /// division gives 66.
        /// </summary>
        private int Fminterval;
        private GifFm _gifFm;
        /// <summary>
        /// True between Start and Stoploading; the start/stop button and Btn_Exit_Click branch on
        /// it.
        /// </summary>
        private bool recoderstatus;
        private bool IsEdit;
		private System.Threading.Tasks.Task<Image> _captureTask;
		/// <summary>
		/// Size of the capture area, refreshed from pictureBox1 by SetGetScreen; it also sizes
		/// drawArea and Drawimage.
		/// </summary>
		private Size _size;
        /// <summary>
        /// Watermark layer rendered once in Start when the editor is open; it is drawn over every
        /// captured frame while Btn_Picture shows the "added" label.
        /// </summary>
        private Image Drawimage = null;
        /// <summary>
        /// Encoder state for incremental writing between Start and StopGif; isOctree decides
        /// whether this pair or NeuQuant_encoder is created.
        /// </summary>
        private FileStream Octree_fileStream;
        private GifFile Octree_encoder;
        private AnimatedGifEncoder NeuQuant_encoder;
		/// <summary>
		/// Output GIF path under ClipboardService.Image_Temppath, built in Start from GetFileName.
		/// </summary>
		private string PathName;
        /// <summary>
        /// Set by Setlocation when the toolbar had to go above _gifFm because there was no room
        /// below it.
        /// </summary>
        public bool isbottom;

        private ListButton Btn_Picture;
        private ListButton Btn_Exit;
        private ListButton Btn_Timer;
        public ProgressbarEX customProgressBar1;
        private ListButton listButton1;
        private PictureBox RecoderStart;
        private IContainer components = null;

        /// <summary>
        /// The seven candidate transparent colors; both the setting switch in Start and the list
        /// from GifColor_init draw from these values.
        /// </summary>
        public static class GifColor
        {
            public static Color Green = Color.FromArgb(0, 255, 0);
			public static Color Red = Color.Red;
			public static Color Blue = Color.Blue;
			public static Color Yellow = Color.Yellow;
			public static Color Orange = Color.Orange;
			public static Color Brown = Color.Brown;
			public static Color Purple = Color.Purple;
        }
        /// <summary>
        /// A candidate color plus a flag that PaintTransparentAndCut clears when that exact color
        /// appears in a frame.
        /// </summary>
        public class GifitemColor
        {
            public System.Drawing.Color Color;
            public bool IsUse = true;
        }

        /// <summary>
        /// Key color handed to both encoders and to ImageMethods.PaintTransparentAndCut; because it
        /// is static, every GifTool instance shares whatever value was assigned last.
        /// </summary>
        public static System.Windows.Media.Color transparent = System.Windows.Media.Color.FromArgb(255, 0, 255, 0);

        /// <summary>
        /// Win32 call; passing -1 for both sizes asks Windows to trim the process working set, as
        /// ClearMemory does.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Adds the Win32 CS_NOCLOSE class style, which disables the close item on the window's
        /// system menu.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                const int CS_NOCLOSE = 0x200;
                createParams.ClassStyle |= CS_NOCLOSE;
                return createParams;
            }
        }

        /// <summary>
        /// Recomputes the capture rectangle from pictureBox1's current screen position, so moving
        /// _gifFm between frames moves the recorded area; it reads control properties, so
        /// Capturetimer_tick invokes it on the UI thread.
        /// </summary>
        private void SetGetScreen()
        {
            Point point = _gifFm.PointToScreen(_gifFm.pictureBox1.Location);
            Size size = _gifFm.pictureBox1.Size;
            Rectangle rectangle = new Rectangle(point, size);
            _size = rectangle.Size;
            _left = rectangle.X;
            _top = rectangle.Y;
        }

        /// <summary>
        /// Target frame rate; read only in the constructor to derive Fminterval.
        /// </summary>
        private int fps = 15;
        /// <summary>
        /// While true, the start/stop button ignores clicks; Stoploading sets it for the duration
        /// of its work.
        /// </summary>
        public bool isNoClick = false;
        public bool isNoshow = false;
        /// <summary>
        /// Screen coordinates of the capture area's top-left corner, passed together with _size to
        /// Native.CaptureWithCursor.
        /// </summary>
        int _left = 0;
        int _top = 0;
        public FmEdit Fmedit;
        DrawArea drawArea;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Frames of the current recording in capture order; background tasks index into it by
        /// position, and Stoploading clears it.
        /// </summary>
        private List<FrameInfo> ListFrameInfo = new List<FrameInfo>();
        /// <summary>
        /// Computed once per instance from the static transparent at construction time; the default
        /// 0,255,0 gives A 255, R 0, G 127, B 0, because 255 / 2 truncates to 127.
        /// </summary>
        public System.Windows.Media.Color transparent2 = System.Windows.Media.Color.FromArgb(255, transparent.R, (byte)(transparent.G / 2), transparent.B);
        /// <summary>
        /// Re-entrancy flag for Capturetimer_tick (0 idle, 1 busy); because it is static, all
        /// instances share it.
        /// </summary>
        private static int inTimer = 0;
        /// <summary>
        /// File that holds the watermark JSON; the constructor points it at a file named temp
        /// inside Gif_Data.
        /// </summary>
        public string GifTextDataPath { get; set; }
        /// <summary>
        /// Frames captured since Start; used as the numeric suffix of the PNG file names.
        /// </summary>
        public int FrameCount { get; private set; }
        /// <summary>
        /// Folders for the per-frame PNGs (temp_N.png and bak_N.png); they are created and emptied
        /// in Start and emptied again on stop and on close.
        /// </summary>
        public string FullPath { get; private set; }
        public string FullPathBak { get; private set; }
        /// <summary>
        /// Wires up the timers, the hidden drawArea overlay, the watermark file, the FmEdit panel
        /// and the close and move handlers; the capture rectangle is taken once here and refreshed
        /// later by SetGetScreen.
        /// </summary>
        public GifTool(GifFm gifFm)
        {
            _gifFm = gifFm;
            Point point = gifFm.PointToScreen(gifFm.pictureBox1.Location);
            Size size = gifFm.pictureBox1.Size;
            Rectangle rectangle = new Rectangle(point, size);
            // The form stays at opacity 0 until Shown, while Setlocation below moves it into
            // place.
            this.Opacity = 0;
            this.Shown += (a, b) =>
            {
                this.Opacity = 1;
            };
            // 15 fps gives 66 ms per capture tick.
            Fminterval = 1000 / fps;
            _size = rectangle.Size;
            _left = rectangle.X;
            _top = rectangle.Y;
            // The clock timer ticks once per second, and AutoReset keeps it firing until it is
            // stopped.
            int interval = 1000;
            Numtimer = new Timer(interval);
            Numtimer.AutoReset = true;
            Numtimer.Elapsed += Numtimer_tick;
            Capturetimer = new Timer();
            Capturetimer.Interval = Fminterval;
            Capturetimer.AutoReset = true;
            Capturetimer.Elapsed += Capturetimer_tick;
            // Setlocation below depends on the Height that this sets through ClientSize.
            InitializeComponent();

            // drawArea is a non-top-level form that is later embedded in pictureBox1 as the
            // watermark editor; it is sized to the capture area and starts on the text tool.
            drawArea = new DrawArea();
            drawArea.TopLevel = false;
            drawArea.IsShowCross = false;
            drawArea.IsEdit = false;
            drawArea.IsWindows = true;
            drawArea.ActiveTool = DrawToolType.Text;
            drawArea.Size = _size;
            drawArea.InitFm(this);
            RunCatch.R_Status = "Gif编辑";
            Setlocation();
            // Ensures Gif_Data exists and that GifTextDataPath names an existing file; the handle
            // from File.Create is disposed at once, so it does not stay open and block later reads
            // and writes.
            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            GifTextDataPath = localFolder + "\\Gif_Data\\" ;
            if (!Directory.Exists(GifTextDataPath))
            {
                Directory.CreateDirectory(GifTextDataPath);
            }
            GifTextDataPath = GifTextDataPath + "temp";
            if (!File.Exists(GifTextDataPath))
            {
                File.Create(GifTextDataPath).Dispose();
            }
            StaticValue.current_ToolType = DrawToolType.Text;

            // Loads the saved watermarks; after this, every ValueChanged of the text tool rewrites
            // the file.
            Read();
            // tools[7] is cast to ToolText, so the index must match that tool's position in
            // drawArea.tools or the cast throws.
            ToolText item = (ToolText)drawArea.tools[7];
            item.ValueChanged += (a, b) =>
            {
                Write();
            };
            Fmedit = new FmEdit(drawArea);
            // Shutdown order: the timers stop first so no new frame is captured, then the encoder
            // is closed, the watermark text is saved, the frame folders are emptied and the helper
            // forms are closed.
            this.FormClosing += (a, b) =>
            {
                Capturetimer.Stop();
                Numtimer.Stop();
                FrameRate.Stop();
                StopGif();
                Write();
                StaticValue.isCatchScreen = false;
                ImageMethods.Empty(FullPath);
                ImageMethods.Empty(FullPathBak);
                Fmedit.Close();
                drawArea.Close();
            };
            // Keeps FmEdit attached: it sits below this form when this form is lower than its
            // Owner, and otherwise above the Owner, with a gap of twice DPIValue(2).
            this.LocationChanged += (a, b) =>
            {
                if (this.Location.Y > this.Owner.Location.Y)
                {
                    Fmedit.Location = new Point(this.Location.X, this.Location.Y + Height + PrimaryScreen.DPIValue(2));
                }
                else
                {
                    Fmedit.Location = new Point(this.Location.X, this.Owner.Location.Y - Height - Fmedit.Height - PrimaryScreen.DPIValue(2) * 2);
                }
            };
            Fmedit.Shown += (a, b) =>
            {
                Fmedit.Opacity = 1;
            };
            // The initial FmEdit placement uses drawArea's location as the reference instead of
            // Owner.
            if (this.Location.Y > drawArea.Location.Y)
            {
                Fmedit.Location = new Point(this.Location.X, this.Location.Y + Height + PrimaryScreen.DPIValue(2));
            }
            else
            {
                Fmedit.Location = new Point(this.Location.X, drawArea.Location.Y - Height - Fmedit.Height - PrimaryScreen.DPIValue(2) * 2);
            }
            saveFileDialog1 = new SaveFileDialog();
            RecoderStart.Image = ImageHelp.CreateStartRecoder();
            // A MouseDown on the picture toggles recording; isNoClick blocks it while Stoploading
            // is finishing.
            RecoderStart.MouseDown += (a, b) =>
            {
                if (isNoClick) return;
                if (recoderstatus)
                {
                    this.Stop();
                }
                else
                {
                    isNoshow = true;
                    this.Start();
                }
            };
        }
        /// <summary>
        /// Begins a recording, and the order of steps matters: the transparent color must be set
        /// before the encoder init copies it, the frame folders are emptied before FrameCount
        /// restarts at 0, and the timers start last.
        /// </summary>
        private void Start()
        {
            VelnoVel.SaveStatus.Root JsonData = VelnoVel.SaveDataInit.JsonRoot();

            //抓取透明颜色
            string colorSet = JsonData.Set.TransparentColor;
            // Maps the transparent-color setting to a GifColor; the first case (the off option)
            // still uses green, and an unknown string keeps the previous value.
            switch (colorSet)
            {
                case "不开启":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Green);
                    break;
                case "绿色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Green);
                    break;
                case "红色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Red);
                    break;
                case "蓝色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Blue);
                    break;
                case "黄色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Yellow);
                    break;
                case "橙色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Orange);
                    break;
                case "棕色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Brown);
                    break;
                case "紫色":
                    transparent = ImageMethods.ToMediaColorFrom(GifColor.Purple);
                    break;
                default:
                    break;
            }
            // The output name is built once per recording, so each recording writes a new file.
            if (!Directory.Exists(ClipboardService.Image_Temppath)) Directory.CreateDirectory(ClipboardService.Image_Temppath);
            PathName = ClipboardService.Image_Temppath + GetFileName();
            _gifFm.StatusColor = GifFm.StatusColors.recoder;
            recoderstatus = true;
            RecoderStart.Image = ImageHelp.CreateStopRecoder();

            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            FullPath = localFolder + "\\Gif_Copy\\";
            FullPathBak = localFolder + "\\Gif_Copy_Bak\\";
            if (!Directory.Exists(FullPath))
            {
                Directory.CreateDirectory(FullPath);
            }
            if (!Directory.Exists(FullPathBak))
            {
                Directory.CreateDirectory(FullPathBak);
            }
            FrameCount = 0;
            // If the watermark editor is open, it is hidden and its drawings are flattened into
            // Drawimage at capture size; the label change tells Capturetimer_tick to overlay that
            // image on each frame.
            if (Btn_Picture.Text == "关闭水印")
            {
                Btn_Picture.Text = "已添加";
                Fmedit.Hide();
                drawArea.Hide();
                drawArea.GraphicsList.UnselectAll();
                Drawimage = new Bitmap(_size.Width, _size.Height);
                //将绘图对象绘制到Image上
                using (Graphics g = Graphics.FromImage(Drawimage))
                {
                    if (drawArea.GraphicsList != null)
                    {
                        drawArea.GraphicsList.Draw(g);
                    }
                }
            }
            ImageMethods.Empty(FullPath);
            ImageMethods.Empty(FullPathBak);
            // isOctree returns false, so the NeuQuant_init branch runs.
            if (isOctree())
            {
                Octree_init();
            }
            else
            {
                NeuQuant_init();
            }


            BackgroundTasks.StartClearTask();

            customProgressBar1.Value = 0;
            Btn_Picture.Enabled = false;
            TimeCount = 0;
            // FrameRate is started with the same interval before the first capture tick reads a
            // delay from it.
            Numtimer.Start();
            FrameRate.Start(Fminterval);
            Capturetimer.Start();
        }

        private void Stop()
        {
            Stoploading();
        }

        /// <summary>
        /// Forces a full collection, waits for finalizers and, on Windows NT, trims the working
        /// set; the background write task calls it once per frame.
        /// </summary>
        public void ClearMemory()
        {
            GC.Collect();             
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// Closes whichever encoder Start opened; a second call does nothing because each Stop_
        /// method nulls the field it disposed.
        /// </summary>
        private void StopGif()
        {
            if (isOctree())
            {
                Stop_Octree_init();
            }
            else
            {
                Stop_NeuQuant_init();
            }
        }

        /// <summary>
        /// Maps a countdown to a percentage: with count 10, current 10 gives 100.0 / 10 * 1 = 10
        /// and current 1 gives 100; negative results are clamped to 0.
        /// </summary>
        private void StopProgress(int count, int current)
        {
            int value = Convert.ToInt32(100.0 / count * (count - current + 1));
            if (value < 0) value = 0;
            customProgressBar1.Value = value;
        }

        /// <summary>
        /// Runs entirely on the UI thread via Invoke: the timers stop, BackgroundTasks.IsEmpty
        /// receives StopGif and StopProgress, the output is pasted or saved according to the
        /// IsGifCopy setting, and the UI state is reset for the next recording.
        /// </summary>
        private void Stoploading()
        {
            this.Invoke(new Action(() =>
            {
                _gifFm.StatusColor = GifFm.StatusColors.loading;
                Numtimer.Stop();
                FrameRate.Stop();
                Capturetimer.Stop();
                isNoClick = true;
                BackgroundTasks.IsEmpty(new Action(() => StopGif()), new Action<int, int>((md, md2) => StopProgress(md, md2)));
                isNoshow = false;
                ImageMethods.Empty(FullPath);
                ImageMethods.Empty(FullPathBak);
                VelnoVel.SaveStatus.Root JsonData = VelnoVel.SaveDataInit.JsonRoot();

                // The setting chooses between a clipboard paste and a save dialog; any other value
                // leaves the GIF at PathName.
                if (JsonData.Set.IsGifCopy == "发送粘贴板")
                {
                    msghelp.pasteToImage(PathName);
                }
                else if (JsonData.Set.IsGifCopy == "保存图片")
                {
                    SaveFile();
                }
                ListFrameInfo.Clear();
                // Progress is set to 100 and then back to 0; each assignment raises ValueChanged
                // and updates listButton1's text.
                customProgressBar1.Value = 100;
                Btn_Picture.Text = "文字水印";
                recoderstatus = false;
                Btn_Picture.Enabled = true;
                isNoClick = false;
                RecoderStart.Image = ImageHelp.CreateStartRecoder();
                _gifFm.StatusColor = GifFm.StatusColors.normal;
                Btn_Timer.Text = "00:00";
                customProgressBar1.Value = 0;
            }));
        }

        /// <summary>
        /// Capture pipeline for one frame on a timer thread; Interlocked.Exchange returns the old
        /// flag, so only a tick that finds 0 proceeds, and every exit path must reset inTimer to 0
        /// or capturing stops for good.
        /// </summary>
        private void Capturetimer_tick(object sender, ElapsedEventArgs e)
        {
            if (Interlocked.Exchange(ref inTimer, 1) == 0)
            {
                this.Invoke(new Action(() =>
                {
                    // SetGetScreen reads control positions, so it is marshalled to the UI thread.
                    SetGetScreen();
                }));

                Image captureImage = Native.CaptureWithCursor(_size, _left, _top);
                // A failed capture drops this tick without counting a frame.
                if (captureImage == null)
                {
                    Interlocked.Exchange(ref inTimer, 0);
                    return;
                }

                // Both names use FrameCount before it is incremented, so the first frame is
                // temp_0.png and bak_0.png.
                string path = string.Format("{0}temp_{1}.png", FullPath, FrameCount);
                string pathBak = string.Format("{0}bak_{1}.png", FullPathBak, FrameCount);

                // This label is the "added" state that Start sets after flattening a watermark.
                if (Btn_Picture.Text == "已添加")
                {
                    //创建画布对象 
                    using (Graphics g = Graphics.FromImage(captureImage))
                    {
                        g.DrawImage(Drawimage, 0, 0);
                    }
                }

                // The frame's delay is taken from FrameRate.GetMilliseconds at capture time.
                FrameInfo frameInfo = new FrameInfo(path, pathBak, FrameRate.GetMilliseconds(), _size);
                ListFrameInfo.Add(frameInfo);
                FrameCount++;
                captureImage.SafeSave(frameInfo.Path, ImageFormat.Png);
                captureImage.SafeSave(frameInfo.PathBak, ImageFormat.Png);

                // index and the list reference are captured now while the lambdas run later;
                // currentListFrameInfo is the same object as ListFrameInfo, not a copy, so each
                // task reads the entry at the position fixed here.
                int index = ListFrameInfo.Count - 1;
                List<FrameInfo> currentListFrameInfo = ListFrameInfo;
                BackgroundTasks.Add(new Action(() =>
                {
                    // From the second frame on, the previous and current frames are passed
                    // together with transparent to ImageMethods.PaintTransparentAndCut; the frame
                    // at index 0 is left as captured.
                    if (index > 0)
                    {
                        List<FrameInfo> list = new List<FrameInfo>();
                        list.Add(currentListFrameInfo[index - 1]);
                        list.Add(currentListFrameInfo[index]);
                        ImageMethods.PaintTransparentAndCut(list, transparent);
                    }
                }));

                // Queued after the paint task for the same frame; Gif_Write appends the frame to
                // the open encoder, then ClearMemory trims memory.
                BackgroundTasks.Add(new Action(() =>
                {
                    Gif_Write(currentListFrameInfo[index]);
                    ClearMemory();
                }));
                Interlocked.Exchange(ref inTimer, 0);
            }
        }

        /// <summary>
        /// Returns a new list of the seven GifColor values in fixed order, each with IsUse true;
        /// because the objects are new on every call, flags from one frame never carry over to the
        /// next.
        /// </summary>
        public List<GifitemColor> GifColor_init()
        {
            List<GifitemColor> mmColors = new List<GifitemColor>();
            GifitemColor itemColor1 = new GifitemColor();
            itemColor1.Color = GifColor.Green;
            mmColors.Add(itemColor1);

            GifitemColor itemColor2 = new GifitemColor();
            itemColor2.Color = GifColor.Red;
            mmColors.Add(itemColor2);

            GifitemColor itemColor3 = new GifitemColor();
            itemColor3.Color = GifColor.Blue;
            mmColors.Add(itemColor3);

            GifitemColor itemColor4 = new GifitemColor();
            itemColor4.Color = GifColor.Yellow;
            mmColors.Add(itemColor4);

            GifitemColor itemColor5 = new GifitemColor();
            itemColor5.Color = GifColor.Orange;
            mmColors.Add(itemColor5);

            GifitemColor itemColor6 = new GifitemColor();
            itemColor6.Color = GifColor.Brown;
            mmColors.Add(itemColor6);

            GifitemColor itemColor7 = new GifitemColor();
            itemColor7.Color = GifColor.Purple;
            mmColors.Add(itemColor7);
            return mmColors;
        }

        /// <summary>
        /// Picks as transparent the first of the seven candidates that does not occur in the frame
        /// at fmInfo.Path; the parallel scan reads pixel bytes in B, G, R order and clears IsUse on
        /// any exact match. Green is tried first, so a frame that contains pure green but no pure
        /// red yields red; if all seven colors appear, transparent is left unchanged.
        /// </summary>
        public void PaintTransparentAndCut(FrameInfo fmInfo)
        {
            var bitmapSource = ImageMethods.SourceFrom(fmInfo.Path);
            PixelUtil image = new PixelUtil(bitmapSource);
            image.LockBits();
            int bytesPerPixel = image.Depth / 8;
            var mmColors = GifColor_init();
            List<System.Windows.Media.Color> mmColors2 = new List<System.Windows.Media.Color>();
            System.Threading.Tasks.Parallel.For(0, image.Pixels.Length / bytesPerPixel, i =>
            {
                int p = i * bytesPerPixel;
                for (int j = 0; j < mmColors.Count; j++)
                {
                    if (image.Pixels[p] == mmColors[j].Color.B && image.Pixels[p + 1] == mmColors[j].Color.G && image.Pixels[p + 2] == mmColors[j].Color.R)
                    {
                        mmColors[j].IsUse = false;
                    }
                }
            });

            System.Drawing.Color color = mmColors[0].Color;
            for (int i = 0; i < 7; i++)
            {
                if (mmColors[i].IsUse == true)
                {
                    color = mmColors[i].Color;
                    transparent = ImageMethods.ToMediaColorFrom(color);
                    break;
                }
            }
        }

        /// <summary>
        /// 修改底图
        /// </summary>
        /// <param name="fmInfo"></param>
        private unsafe void RemoveBlue(FrameInfo fmInfo)
        {
            // The source is cast to WriteableBitmap so its back buffer can be edited in place
            // between Lock and Unlock.
            var source = (System.Windows.Media.Imaging.WriteableBitmap)ImageMethods.SourceFrom(fmInfo.Path);
            source.Lock();
            var backBufferPointer = (byte*)source.BackBuffer;
            int length = source.PixelWidth * source.PixelHeight * source.Format.BitsPerPixel / 8;
            int bytesPerPixel = source.Format.BitsPerPixel / 8;
            System.Threading.Tasks.Parallel.For(0, length / bytesPerPixel, i =>
            {
                byte b0 = backBufferPointer[i];
                byte g0 = backBufferPointer[i + 1];
                byte r0 = backBufferPointer[i + 2];
                byte a0 = backBufferPointer[i + 3];
                // A byte triple that matches transparent has its green byte halved, so 0,255,0
                // becomes 0,127,0, the same value transparent2 is built from.
                if (backBufferPointer[i] == transparent.B && backBufferPointer[i + 1] == transparent.G && backBufferPointer[i + 2] == transparent.R)
                {
                    g0 /= 2;
                }
                backBufferPointer[i] = b0;
                backBufferPointer[i + 1] = g0;
                backBufferPointer[i + 2] = r0;
                backBufferPointer[i + 3] = a0;
            });
            source.Unlock();

            // FileMode.Create overwrites the bak copy that Capturetimer_tick wrote.
            using (FileStream fs = new FileStream(fmInfo.PathBak, FileMode.Create))
            {
                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(source));
                encoder.Save(fs);
            }
        }

        /// <summary>
        /// Dispatches to the encoder chosen by isOctree; the encoder that Start opened must still
        /// be open.
        /// </summary>
        public void Gif_Write(FrameInfo frame)
        {
            if (isOctree())
            {
                Write_Octree_init(frame);
            }
            else
            {
                Write_NeuQuant_init(frame);
            }
        }

        /// <summary>
        /// Opens PathName exclusively (FileShare.None) and wraps it in a GifFile with per-frame
        /// color tables and at most 256 colors; the stream stays open until Stop_Octree_init.
        /// </summary>
        private void Octree_init()
        {
            Octree_fileStream = new FileStream(PathName, FileMode.Create,
                       FileAccess.Write, FileShare.None, 4096);
            Octree_encoder = new GifFile(Octree_fileStream, 0);
            Octree_encoder.UseGlobalColorTable = false;
            Octree_encoder.TransparentColor = transparent;
            Octree_encoder.MaximumNumberColor = 256;
        }
        /// <summary>
        /// Frames with HasArea false are skipped; the rest are written with their Rect and Delay.
        /// </summary>
        private void Write_Octree_init(FrameInfo frameInfo)
        {
            if (frameInfo.HasArea)
            {
                Octree_encoder.WriteFile(ImageMethods.SourceFrom(frameInfo.Path), frameInfo.Rect, frameInfo.Delay);
            }
        }
        /// <summary>
        /// Disposes the encoder before the stream it writes to, then nulls both.
        /// </summary>
        private void Stop_Octree_init()
        {
            if (Octree_encoder != null)
            {
                Octree_encoder.Dispose();
                Octree_encoder = null;
            }
            if (Octree_fileStream != null)
            {
                Octree_fileStream.Dispose();
                Octree_fileStream = null;
            }
        }


        /// <summary>
        /// One-pass variant that writes every frame with area and IsUsing to PathName, updating the
        /// progress bar through Invoke after each index; with 4 frames the bar reads 25, 50, 75,
        /// 100.
        /// </summary>
        private void Octree()
        {
            using (var fileStream = new FileStream(PathName, FileMode.Create,
                       FileAccess.Write, FileShare.None, 4096))
            using (var encoder = new GifFile(fileStream, 0))
            {
                encoder.UseGlobalColorTable = false;
                encoder.TransparentColor = transparent;
                encoder.MaximumNumberColor = 256;
                for (int i = 0; i < ListFrameInfo.Count; i++)
                {
                    var frameInfo = ListFrameInfo[i];
                    if (frameInfo.HasArea && frameInfo.IsUsing)
                    {
                        encoder.WriteFile(ImageMethods.SourceFrom(frameInfo.Path), frameInfo.Rect, frameInfo.Delay);
                    }
                    this.Invoke(new Action(() =>
                    {
                        customProgressBar1.Value = Convert.ToInt32(100.0 / ListFrameInfo.Count * (i + 1));
                    }));
                    ClearMemory();
                }
            }
        }
        /// <summary>
        /// Transparency and disposal are set before Start(PathName), then quality 10 and repeat 0;
        /// the encoder stays open until Stop_NeuQuant_init.
        /// </summary>
        private void NeuQuant_init()
        {
            NeuQuant_encoder = new AnimatedGifEncoder();
            NeuQuant_encoder.SetTransparent(transparent);
            NeuQuant_encoder.SetDispose(1);
            NeuQuant_encoder.Start(PathName);
            NeuQuant_encoder.SetQuality(10);
            NeuQuant_encoder.SetRepeat(0);

        }
        /// <summary>
        /// Loads the PNG, sets the delay before AddFrame, places the frame at its Rect offset and
        /// disposes the bitmap right after.
        /// </summary>
        private void Write_NeuQuant_init(FrameInfo frame)
        {
            if (frame.HasArea)
            {
                Bitmap bitmap = ImageMethods.GetBitmap(frame.Path);

                NeuQuant_encoder.SetDelay(frame.Delay);
                NeuQuant_encoder.AddFrame(bitmap, frame.Rect.X, frame.Rect.Y);

                bitmap.Dispose();

            }
        }
        /// <summary>
        /// The field is nulled so StopGif can run again without disposing twice.
        /// </summary>
        private void Stop_NeuQuant_init()
        {
            if (NeuQuant_encoder != null)
            {
                NeuQuant_encoder.Dispose();
                NeuQuant_encoder = null;
            }
        }

        /// <summary>
        /// One-pass counterpart of the incremental path; progress is updated only for written
        /// frames, so skipped frames leave gaps in the percentage.
        /// </summary>
        private void NeuQuant()
        {
            using (var encoder = new AnimatedGifEncoder())
                {
                encoder.SetTransparent(transparent);
                encoder.SetDispose(1);
                encoder.Start(PathName);
                encoder.SetQuality(10);
                encoder.SetRepeat(0);

                for (int i = 0; i < ListFrameInfo.Count; i++)
                {
                    var frame = ListFrameInfo[i];
                    if (frame.HasArea && frame.IsUsing)
                    {
                        Bitmap bitmap = ImageMethods.GetBitmap(frame.Path);

                        encoder.SetDelay(frame.Delay);
                        encoder.AddFrame(bitmap, frame.Rect.X, frame.Rect.Y);
                        bitmap.Dispose();
                        this.Invoke(new Action(() =>
                        {
                            customProgressBar1.Value = Convert.ToInt32(100.0 / ListFrameInfo.Count * (i + 1));
                        }));
                        ClearMemory();
                    }
                }
            }
        }
        /// <summary>
        /// Fixed to false, so every recording goes through the AnimatedGifEncoder methods.
        /// </summary>
        private bool isOctree()
        {
            return false;
        }
        /// <summary>
        /// Shows the current count and then increments it, so the first tick displays 00:00 and a
        /// TimeCount of 75 shows 01:15.
        /// </summary>
        private void Numtimer_tick(object sender, ElapsedEventArgs e)
        {
            this.Invoke(new SetControlValue(ShowTime), new object[] { TimeCount });
            TimeCount++;
        }
        public delegate void SetControlValue(long value);
        /// <summary>
        /// Only the minutes and seconds of the TimeSpan are shown, so 3661 seconds displays as
        /// 01:01.
        /// </summary>
        private void ShowTime(long t)
        {
            TimeSpan tt = new TimeSpan(0, 0, (int)t);
            Btn_Timer.Text = string.Format("{0:00}" + ":" + "{1:00}", tt.Minutes, tt.Seconds);
        }

        /// <summary>
        /// Places the toolbar under _gifFm with a DPI-scaled gap; when that would pass the bottom
        /// of the virtual screen, it goes above instead and isbottom is set, and this method only
        /// ever sets it to true.
        /// </summary>
        public void Setlocation()
        {
            int dpivalue = PrimaryScreen.DPIValue(2);
            int x = _gifFm.Location.X;
            int y = _gifFm.Location.Y + _gifFm.Height + dpivalue;
            if (y + Height > baseVirtualScreen().Height)
            {
                this.isbottom = true;
                y = _gifFm.Location.Y - Height - dpivalue;
            }
            Location = new Point(x, y);
        }
        /// <summary>
        /// The same test as Setlocation without moving anything: true when there is no room below
        /// _gifFm.
        /// </summary>
        public bool Isbottom()
        {
            int dpivalue = PrimaryScreen.DPIValue(2);
            int y = _gifFm.Location.Y + _gifFm.Height + dpivalue;
            if (y + Height > baseVirtualScreen().Height)
            {
                return true;

            }
            return false;
        }
        /// <summary>
        /// Moves _gifFm so it sits just above this toolbar, or just below it when _gifFm would not
        /// fit above, keeping the pair together while the toolbar is dragged.
        /// </summary>
        public void SetThislocation()
        {
            int dpivalue = PrimaryScreen.DPIValue(2);
            int x = this.Left;
            int y = this.Top - _gifFm.Height - dpivalue;
            int fmy = _gifFm.Location.Y + _gifFm.Height + dpivalue;
            if (fmy + this.Height > baseVirtualScreen().Height)
            {
                y = this.Top + this.Height + dpivalue;
            }
            _gifFm.Location = new Point(x, y);
        }
        /// <summary>
        /// Inverse of SetThislocation: moves this toolbar to follow _gifFm, placing it below unless
        /// that would leave the virtual screen.
        /// </summary>
        public void SetFmlocation()
        {
            int dpivalue = PrimaryScreen.DPIValue(2);
            int x = _gifFm.Left;
            int y = _gifFm.Top + _gifFm.Height + dpivalue;
            int fmy = _gifFm.Location.Y + _gifFm.Height + dpivalue;
            if (fmy + Height > baseVirtualScreen().Height)
            {
                y = _gifFm.Top - Height - dpivalue;
            }
            Location = new Point(x, y);
        }
        /// <summary>
        /// Runs on every LocationChanged of the toolbar: it drags _gifFm along and then re-reads
        /// the capture rectangle.
        /// </summary>
        public void SetPanellocation()
        {
            SetThislocation();
            SetGetScreen();
        }
        /// <summary>
        /// Virtual screen bounds converted by AutoSelectApi.ScreenToClient; the placement methods
        /// use only its Height.
        /// </summary>
        public Rectangle baseVirtualScreen()
        {
            return AutoSelectApi.ScreenToClient(SystemInformation.VirtualScreen);
        }

        /// <summary>
        /// The format has no '/', ':' or spaces, so the loop copies all 14 digits; the result is
        /// StaticValue.CatchName, an underscore and that stamp, without an extension.
        /// </summary>
        private string GetFileName()
        {
            string dt = System.DateTime.Now.AddDays(0).ToString("yyyyMMddhhmmss");
            string DateTime = null;
            foreach (char c in dt)
            {
                if (c != '/' && c != ':' && c != ' ')
                    DateTime += c.ToString();
            }
            string premodestr = StaticValue.CatchName;
            return premodestr + "_" + DateTime;
        }

        /// <summary>
        /// Offers a save dialog with a name built like GetFileName; on OK the temp GIF is copied
        /// over any existing target and then deleted, and on cancel it stays at PathName and false
        /// is returned.
        /// </summary>
        private bool SaveFile()
        {
            string dt = System.DateTime.Now.AddDays(0).ToString("yyyyMMddhhmmss");
            string DateTime = null;
            foreach (char c in dt)
            {
                if (c != '/' && c != ':' && c != ' ')
                    DateTime += c.ToString();
            }
            saveFileDialog1.Filter = "gif文件|*.gif";
            saveFileDialog1.Title = "保存位置";
            saveFileDialog1.FileName = StaticValue.CatchName + "_" + DateTime;
            saveFileDialog1.FilterIndex = 0;
            CenterForm.CenterChild(this);
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                System.IO.File.Copy(PathName, saveFileDialog1.FileName, true);
                ImageMethods.DeleteFile(PathName);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Closes the Owner before this form; closing this form runs the FormClosing handler that
        /// stops the timers and saves the watermarks.
        /// </summary>
        private void FmClose()
        {
            BackgroundTasks.StartClearTask();
            Form form = this.Owner;
            form.Close();
            this.Close();
        }


        /// <summary>
        /// Serializes every DrawText in drawArea to GifTextDataPath and skips other object types;
        /// Margin stores the distance from the right and bottom edges, so in a 400x300 area text at
        /// 350,250 stores 50,50.
        /// </summary>
        private void Write()
        {
            List<ListData> listData = new List<ListData>();
            Root jsondata = new Root();
            foreach (DrawObject drawObject in drawArea.GraphicsList.graphicsList)
            {
                if (drawObject is DrawText)
                {
                    DrawText item = (DrawText)drawObject;
                    ListData itemdata = new ListData();
                    itemdata.Rectangle = item.Rectangle;
                    itemdata.Margin = new Point(drawArea.Width - item.Rectangle.X, drawArea.Height - item.Rectangle.Y);
                    itemdata.Text = item.Text;
                    itemdata.IsOutline = item.IsOutline;
                    itemdata.Color = item.Color;
                    itemdata.FontSize = item.FontSize;
                    itemdata.Fontstyle = item.Fontstyle;
                    listData.Add(itemdata);
                }
            }
            jsondata.listData = listData;
            string jsonstr = JsonConvert.SerializeObject(jsondata);
            TxtHelper.Write(this.GifTextDataPath, jsonstr);
        }

        /// <summary>
        /// Rebuilds DrawText items from the saved JSON and returns without changes when the file is
        /// missing or empty; each item is also added to drawArea's command history.
        /// </summary>
        public void Read()
        {
            VelnoVel.SaveStatus.Root gifitem = VelnoVel.SaveDataInit.JsonRoot();
            if (!File.Exists(this.GifTextDataPath)) return;
            string text = TxtHelper.ReadAllText(this.GifTextDataPath);

            if (text == "") return;
            Root jsondata = JsonConvert.DeserializeObject<Root>(text);
            for (int i = 0; i < jsondata.listData.Count; i++)
            {
                DrawText item = new DrawText();

                // MarkLocation picks which edges stay fixed: the first case uses the stored X and
                // Y, and the others replace X and/or Y with the area size minus Margin, so a
                // Margin of 50,50 in a 500x400 area gives 450,350. An unknown setting leaves the
                // default Rectangle.
                switch (gifitem.Set.MarkLocation)
                {
                    case "左上":
                        item.Rectangle = new Rectangle(jsondata.listData[i].Rectangle.X, jsondata.listData[i].Rectangle.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "左下":
                        item.Rectangle = new Rectangle(jsondata.listData[i].Rectangle.X, this.drawArea.Height - jsondata.listData[i].Margin.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "右上":
                        item.Rectangle = new Rectangle(this.drawArea.Width - jsondata.listData[i].Margin.X, jsondata.listData[i].Rectangle.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "右下":
                        item.Rectangle = new Rectangle(this.drawArea.Width - jsondata.listData[i].Margin.X, this.drawArea.Height - jsondata.listData[i].Margin.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    default:
                        break;
                }

                item.Text = jsondata.listData[i].Text;
                item.IsOutline = jsondata.listData[i].IsOutline;
                item.Color = jsondata.listData[i].Color;
                item.FontSize = jsondata.listData[i].FontSize;
                item.Fontstyle = jsondata.listData[i].Fontstyle;
                drawArea.GraphicsList.UnselectAll();
                this.drawArea.GraphicsList.Add(item);
                item.Selected = false;
                item.IsCache = true;
                item.Normalize();

                drawArea.AddCommandToHistory(new CommandAdd(item));
                drawArea.Refresh();
            }
        }

        /// <summary>
        /// Replaces all drawn objects with the saved watermarks when the editor opens; if the text
        /// deserializes to null (Json.NET does so for an empty string), Write saves the current
        /// list and it is read again.
        /// </summary>
        public void ReadTool()
        {
            VelnoVel.SaveStatus.Root gifitem = VelnoVel.SaveDataInit.JsonRoot();
            string text = TxtHelper.ReadAllText(this.GifTextDataPath);
            drawArea.GraphicsList.SelectAll();
            drawArea.GraphicsList.DeleteSelectionall();

            Root jsondata = JsonConvert.DeserializeObject<Root>(text);
            if(jsondata == null)
            {
                Write();
                text = TxtHelper.ReadAllText(this.GifTextDataPath);
                jsondata = JsonConvert.DeserializeObject<Root>(text);
            }

            for (int i = 0; i < jsondata.listData.Count; i++)
            {
                DrawText item = new DrawText();
                switch (gifitem.Set.MarkLocation)
                {
                    case "左上":
                        item.Rectangle = new Rectangle(jsondata.listData[i].Rectangle.X, jsondata.listData[i].Rectangle.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "左下":
                        item.Rectangle = new Rectangle(jsondata.listData[i].Rectangle.X, this.drawArea.Height - jsondata.listData[i].Margin.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "右上":
                        item.Rectangle = new Rectangle(this.drawArea.Width - jsondata.listData[i].Margin.X, jsondata.listData[i].Rectangle.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    case "右下":
                        item.Rectangle = new Rectangle(this.drawArea.Width - jsondata.listData[i].Margin.X, this.drawArea.Height - jsondata.listData[i].Margin.Y, jsondata.listData[i].Rectangle.Width, jsondata.listData[i].Rectangle.Height);
                        break;
                    default:
                        break;
                }

                item.Text = jsondata.listData[i].Text;
                item.IsOutline = jsondata.listData[i].IsOutline;
                item.Color = jsondata.listData[i].Color;
                item.FontSize = jsondata.listData[i].FontSize;
                item.Fontstyle = jsondata.listData[i].Fontstyle;
                item.IsSelected = false;
                item.Selected = false;
                item.IsCache = true;
                this.drawArea.GraphicsList.Add(item);

            }
            drawArea.GraphicsList.UnselectAll();
            drawArea.Refresh();
        }

        /// <summary>
        /// While recording, asks for confirmation; on OK the encoder is closed and the partial GIF
        /// is deleted before closing, and Cancel keeps recording.
        /// </summary>
        private void Btn_Exit_Click(object sender, EventArgs e)
        {
            if (recoderstatus)
            {
                DialogResult dr = MessageBox.Show("当前录制文件未生成，是否退出？", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    StopGif();
                    ImageMethods.DeleteFile(PathName);
                    FmClose();
                }
            }
            else
            {
                FmClose();
            }
        }
        public void Fmdelete()
        {
            this.drawArea.GraphicsList.DeleteSelectionall();
        }
        /// <summary>
        /// Btn_Picture's label is its state: the initial label opens the editor and the close label
        /// hides it; during recording the "added" label matches neither branch, and the button is
        /// disabled as well.
        /// </summary>
        private void Btn_Picture_Click(object sender, EventArgs e)
        {
            if (Btn_Picture.Text == "文字水印")
            {
                _gifFm.StatusColor = GifFm.StatusColors.edit;
                SetGetScreen();
                Btn_Picture.Text = "关闭水印";
                // A snapshot of the capture area becomes drawArea's background, so text is placed
                // over the current screen content.
                drawArea.BackgroundImageEx = Native.CaptureWithCursor(_size, _left, _top);
                drawArea.Dock = DockStyle.Fill;
                drawArea.Show();
                if (!Isbottom())
                {
                    Fmedit.Location = new Point(this.Location.X, this.Location.Y + Height + PrimaryScreen.DPIValue(2));
                }
                else
                {
                    Fmedit.Location = new Point(this.Location.X, this.Owner.Location.Y - Height - Fmedit.Height - PrimaryScreen.DPIValue(2) * 2);
                }
                Fmedit.Show();
                // drawArea is embedded inside pictureBox1, and ReadTool then reloads the saved
                // text into it.
                _gifFm.pictureBox1.Controls.Add(drawArea);
                this.ReadTool();
            }
            else if (Btn_Picture.Text == "关闭水印")
            {
                _gifFm.StatusColor = GifFm.StatusColors.normal;
                Btn_Picture.Text = "文字水印";
                // drawArea is only removed from pictureBox1; its drawings remain for the next
                // Start or for reopening the editor.
                _gifFm.pictureBox1.Controls.Remove(drawArea);
                Fmedit.Hide();
            }
        }

        /// <summary>
        /// Mirrors the progress value into listButton1's text as a percentage.
        /// </summary>
        private void customProgressBar1_ValueChanged(object sender, EventArgs e)
        {
            listButton1.Text = "进度："+ customProgressBar1.Value.ToString()+"%";
        }

        private void GifTool_LocationChanged(object sender, EventArgs e)
        {
            SetPanellocation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in reverse of their visual order because WinForms docks the
        /// last-added control first: RecoderStart, Btn_Timer, Btn_Picture, listButton1 and
        /// customProgressBar1 stack from the left, and Btn_Exit fills the rest of the 30-pixel-high
        /// bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.RecoderStart = new PictureBox();
            this.Btn_Exit = new ListButton();
            this.customProgressBar1 = new ProgressbarEX();
            this.listButton1 = new ListButton();
            this.Btn_Picture = new ListButton();
            this.Btn_Timer = new ListButton();
            ((ISupportInitialize)(this.RecoderStart)).BeginInit();
            this.SuspendLayout();
            // 
            // RecoderStart
            // 
            this.RecoderStart.BackColor = Color.White;
            this.RecoderStart.Dock = DockStyle.Left;
            this.RecoderStart.Location = new Point(1, 1);
            this.RecoderStart.Name = "RecoderStart";
            this.RecoderStart.Size = new Size(29, 28);
            this.RecoderStart.SizeMode = PictureBoxSizeMode.CenterImage;
            this.RecoderStart.TabIndex = 6;
            this.RecoderStart.TabStop = false;
            // 
            // Btn_Exit
            // 
            this.Btn_Exit.AutoSize = true;
            this.Btn_Exit.BackColor = Color.White;
            this.Btn_Exit.Dock = DockStyle.Fill;
            this.Btn_Exit.FlatStyle = FlatStyle.Flat;
            this.Btn_Exit.Font = new Font("微软雅黑", 9F);
            this.Btn_Exit.IsBorder = false;
            this.Btn_Exit.isStop = false;
            this.Btn_Exit.ListItems = null;
            this.Btn_Exit.Location = new Point(316, 1);
            this.Btn_Exit.Name = "Btn_Exit";
            this.Btn_Exit.Size = new Size(72, 28);
            this.Btn_Exit.TabIndex = 2;
            this.Btn_Exit.Text = "退出";
            this.Btn_Exit.UseVisualStyleBackColor = false;
            this.Btn_Exit.Click += new EventHandler(this.Btn_Exit_Click);
            // 
            // customProgressBar1
            // 
            this.customProgressBar1.BackColor = Color.White;
            this.customProgressBar1.Dock = DockStyle.Left;
            this.customProgressBar1.ForeColor = Color.LightGray;
            this.customProgressBar1.Location = new Point(229, 1);
            this.customProgressBar1.Margin = new Padding(10);
            this.customProgressBar1.Name = "customProgressBar1";
            this.customProgressBar1.Size = new Size(87, 28);
            this.customProgressBar1.TabIndex = 4;
            this.customProgressBar1.ValueChanged += new ProgressbarEX.ValueChangeHandler(this.customProgressBar1_ValueChanged);
            // 
            // listButton1
            // 
            this.listButton1.BackColor = Color.White;
            this.listButton1.Dock = DockStyle.Left;
            this.listButton1.FlatStyle = FlatStyle.Flat;
            this.listButton1.Font = new Font("微软雅黑", 9F);
            this.listButton1.IsBorder = false;
            this.listButton1.isStop = false;
            this.listButton1.ListItems = null;
            this.listButton1.Location = new Point(149, 1);
            this.listButton1.Name = "listButton1";
            this.listButton1.Size = new Size(80, 28);
            this.listButton1.TabIndex = 5;
            this.listButton1.Text = "进度：0%";
            this.listButton1.UseVisualStyleBackColor = false;
            // 
            // Btn_Picture
            // 
            this.Btn_Picture.AutoSize = true;
            this.Btn_Picture.BackColor = Color.White;
            this.Btn_Picture.Dock = DockStyle.Left;
            this.Btn_Picture.FlatStyle = FlatStyle.Flat;
            this.Btn_Picture.Font = new Font("微软雅黑", 9F);
            this.Btn_Picture.IsBorder = false;
            this.Btn_Picture.isStop = false;
            this.Btn_Picture.ListItems = null;
            this.Btn_Picture.Location = new Point(81, 1);
            this.Btn_Picture.Name = "Btn_Picture";
            this.Btn_Picture.Size = new Size(68, 28);
            this.Btn_Picture.TabIndex = 1;
            this.Btn_Picture.Text = "文字水印";
            this.Btn_Picture.UseVisualStyleBackColor = false;
            this.Btn_Picture.Click += new EventHandler(this.Btn_Picture_Click);
            // 
            // Btn_Timer
            // 
            this.Btn_Timer.AutoSize = true;
            this.Btn_Timer.BackColor = Color.White;
            this.Btn_Timer.Dock = DockStyle.Left;
            this.Btn_Timer.FlatStyle = FlatStyle.Flat;
            this.Btn_Timer.Font = new Font("微软雅黑", 9F);
            this.Btn_Timer.IsBorder = false;
            this.Btn_Timer.isStop = false;
            this.Btn_Timer.ListItems = null;
            this.Btn_Timer.Location = new Point(30, 1);
            this.Btn_Timer.Name = "Btn_Timer";
            this.Btn_Timer.Size = new Size(51, 28);
            this.Btn_Timer.TabIndex = 3;
            this.Btn_Timer.Text = "00:00";
            this.Btn_Timer.UseVisualStyleBackColor = false;
            // 
            // GifTool
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(28, 160, 224);
            this.ClientSize = new Size(389, 30);
            this.Controls.Add(this.Btn_Exit);
            this.Controls.Add(this.customProgressBar1);
            this.Controls.Add(this.listButton1);
            this.Controls.Add(this.Btn_Picture);
            this.Controls.Add(this.Btn_Timer);
            this.Controls.Add(this.RecoderStart);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximumSize = new Size(800, 30);
            this.MinimumSize = new Size(288, 30);
            this.Name = "GifTool";
            this.Padding = new Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            this.TopMost = true;
            this.LocationChanged += new EventHandler(this.GifTool_LocationChanged);
            ((ISupportInitialize)(this.RecoderStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
