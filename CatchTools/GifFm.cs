using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 动态gif录屏窗口: the recording frame. pictureBox1 is the see-through capture area (its
    /// colour is the window's TransparencyKey); the frame around it shows the state in
    /// StatusColor. GifTool is its toolbar, owned by this window and kept just below or above it.
    /// The frame is moved by dragging its edge and resized by dragging its lower-right corner.
    /// </summary>
    public class GifFm : Form
    {
        /// <summary>
        /// Frame colours of the recording states.
        /// </summary>
        public static class StatusColors
        {
            public static Color normal = Color.FromArgb(28, 160, 224);
            public static Color recoder = Color.Red;
            public static Color loading = Color.Orange;
            public static Color edit = Color.FromArgb(0, 190, 90);
        }

        public PictureBox pictureBox1;
        private GifTool gifTool;
        private Point dragStart;
        private Rectangle boundsStart;
        private bool isSizing;
        private bool isMoving;

        /// <summary>
        /// The frame colour; set by GifTool as recording starts, encodes and ends.
        /// </summary>
        public Color StatusColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <param name="rectangle">the area to record, in screen coordinates</param>
        public GifFm(Rectangle rectangle)
        {
            InitializeComponent();
            int border = PrimaryScreen.DPIValue(3);
            this.Padding = new Padding(border);
            this.Location = new Point(rectangle.X - border, rectangle.Y - border);
            this.ClientSize = new Size(rectangle.Width + border * 2, rectangle.Height + border * 2);
            this.StatusColor = StatusColors.normal;
        }

        private void GifFm_Shown(object sender, EventArgs e)
        {
            StaticValue.handles.Add(this.Handle);
            try
            {
                ShowTool();
            }
            catch (TypeLoadException ex)
            {
                // GifTool's GIF code uses WPF (PresentationCore), which Mono does not have: without
                // its toolbar the frame cannot record, so it closes again, once this handler has
                // returned (Mono at times ignores a Close made inside Shown).
                Console.Error.WriteLine(ex.Message);
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        /// <summary>
        /// The toolbar is built once the frame has its screen position, which its constructor
        /// reads; Show(this) makes this window its Owner, which it closes on exit. From then on the
        /// toolbar follows the frame, and Delete reaches the watermark editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTool()
        {
            gifTool = new GifTool(this);
            gifTool.Show(this);
            this.LocationChanged += (s, e) => gifTool.SetFmlocation();
            this.SizeChanged += (s, e) => gifTool.SetFmlocation();
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete)
                {
                    gifTool.Fmdelete();
                }
            };
        }

        private void GifFm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StaticValue.handles.Remove(this.Handle);
            StaticValue.gifFm = null;
        }

        private Rectangle SizeGrip
        {
            get
            {
                int size = PrimaryScreen.DPIValue(12);
                return new Rectangle(Width - size, Height - size, size, size);
            }
        }

        private void GifFm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            dragStart = Control.MousePosition;
            boundsStart = Bounds;
            isSizing = SizeGrip.Contains(e.Location);
            isMoving = !isSizing;
        }

        private void GifFm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isSizing && !isMoving)
            {
                Cursor = SizeGrip.Contains(e.Location) ? CursorEx.NWSE : CursorEx.Move;
                return;
            }
            Point now = Control.MousePosition;
            int dx = now.X - dragStart.X;
            int dy = now.Y - dragStart.Y;
            if (isSizing)
            {
                Size = new Size(boundsStart.Width + dx, boundsStart.Height + dy);
            }
            else
            {
                Location = new Point(boundsStart.X + dx, boundsStart.Y + dy);
            }
        }

        private void GifFm_MouseUp(object sender, MouseEventArgs e)
        {
            isSizing = false;
            isMoving = false;
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Magenta;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(294, 194);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // GifFm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 200);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new Size(60, 40);
            this.Name = "GifFm";
            this.Padding = new Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "GifFm";
            this.TopMost = true;
            this.TransparencyKey = Color.Magenta;
            this.FormClosed += new FormClosedEventHandler(this.GifFm_FormClosed);
            this.MouseDown += new MouseEventHandler(this.GifFm_MouseDown);
            this.MouseMove += new MouseEventHandler(this.GifFm_MouseMove);
            this.MouseUp += new MouseEventHandler(this.GifFm_MouseUp);
            this.Shown += new EventHandler(this.GifFm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
