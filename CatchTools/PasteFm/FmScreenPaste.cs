/*
 * Shows a captured image in a borderless DSkin window that starts topmost and can be moved, zoomed
 * with the mouse wheel, copied, saved or closed. The constructors put the image in a docked
 * picture box and make the window 8 pixels larger than the image. Form1_Load then wires the
 * context menu. The Shown handlers record the starting size and the minimum size that zooming
 * depends on. Wheel zoom goes through setSize and the SizeEx setter, and the SizeChanged handler
 * feeds the real width back into the zoom factor; the window handle stays in StaticValue.handles
 * from Shown until the form closes.
 */
using CatchTools.Properties;
using DSkin.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace CatchTools.PasteFm
{
	public class FmScreenPaste : DSkinForm
	{
		private int clientPadding = 2;

		private const int WM_NCHITTEST = 132;

		private const int WM_SIZING = 532;

		private int mod = -1;

		private double height_width = -1.0;

		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Form size captured when the form is first shown; every zoom step scales from it, and it
		/// stays zero until then.
		/// </summary>
		private Size OriSize;

		private int SizeValue = 6;

		/// <summary>
		/// Zoom factor relative to OriSize; the wheel changes it in steps of 0.1 and
		/// Form1_SizeChanged recomputes it from the actual width.
		/// </summary>
		private double percent = 1.0;

		private ToolStripMenuItem closeItem;

		private ToolStripMenuItem copyItem;

		private System.Windows.Forms.ContextMenuStrip RightMenu;

		private SaveFileDialog saveFileDialog1;

		private ToolStripMenuItem saveItem;

		private ToolStripMenuItem 隐藏阴影ToolStripMenuItem;

		private ToolStripMenuItem topItem;

		/// <summary>
		/// Stays -1 until Form1_Shown sets it to 30, so a zoom before the first Shown applies no
		/// minimum.
		/// </summary>
		private int Minwidth = -1;

		private int Minheight = -1;

		private DSkin.DirectUI.DuiPictureBox duiPictureBox1;

		private IContainer components = null;

		public FmScreenPaste()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Places the window so the image lands at LocationPoint, since the window is 4 pixels
		/// larger than the image on each side: a 200x100 image at (50,60) gives a window at (46,56)
		/// sized 208x108. The Left/Top set before InitializeComponent are replaced by the Location
		/// assignment below. With istrue, only the shadow item's caption changes; the background
		/// image stays as InitializeComponent set it.
		/// </summary>
		public FmScreenPaste(Image img, Point LocationPoint, bool istrue = false)
		{
			base.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - base.Width) / 2;
			base.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - base.Height) / 2;
			this.InitializeComponent();
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.duiPictureBox1.Image = img;
			// A single left click calls MoveForm; a left press with more clicks, such as a double
			// click, closes the form. Other buttons do nothing here, leaving the right button to
			// the context menu.
			this.duiPictureBox1.MouseDown += delegate(object A, DSkin.DirectUI.DuiMouseEventArgs e)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
				{
					this.duiPictureBox1.Focus();
					base.MoveForm();
				}
				else if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					base.Close();
				}
			};
			base.Location = new Point(LocationPoint.X - 4, LocationPoint.Y - 4);
			Size sizeEx = new Size(img.Size.Width + 8, img.Size.Height + 8);
			this.SizeEx = sizeEx;
			this.MouseWheel += panel1_MouseWheel;
			if (istrue)
			{
				this.隐藏阴影ToolStripMenuItem.Text = "显示阴影";
			}
		}

		public Size SizeEx
		{
			set
			{
				// Reads the value at index -16 through FmStyleApi, clears bit 0x40000 (-262145 is
				// its complement), sets the top bit (int.MinValue) and writes it back, then moves
				// and sizes the window to the given size at its current Left and Top.
				int windowLong = FmStyleApi.GetWindowLong(base.Handle, -16);
				windowLong &= -262145;
				windowLong |= int.MinValue;
				FmStyleApi.SetWindowLong(base.Handle, -16, windowLong);
				FmStyleApi.MoveWindow(base.Handle, base.Left, base.Top, value.Width, value.Height, true);
			}
		}

		/// <summary>
		/// KeyData includes modifier keys, so only a bare Escape closes the form; Shift+Escape, for
		/// example, does nothing.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			System.Windows.Forms.Keys modifierKeys;
			System.Windows.Forms.Keys keys = e.KeyData;
			modifierKeys = keys;
			if (modifierKeys == System.Windows.Forms.Keys.Escape)
			{
				base.Close();
			}
		}

		public double Todouble(int value)
		{
			return Convert.ToDouble(value);
		}

		private MouseDirection modDirection
		{
			get;
			set;
		}

		/// <summary>
		/// Sizes the window first so the centring below uses the padded size, then shifts it 4
		/// pixels up and left.
		/// </summary>
		public FmScreenPaste(Image img)
		{
			this.InitializeComponent();
			this.duiPictureBox1.Image = img;
			this.duiPictureBox1.MouseDown += delegate(object A, DSkin.DirectUI.DuiMouseEventArgs e)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
				{
					base.MoveForm();
				}
				else if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					base.Close();
				}
			};
			Size sizeEx = new Size(img.Size.Width + 8, img.Size.Height + 8);
			this.SizeEx = sizeEx;
			base.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - base.Width) / 2 - 4;
			base.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - base.Height) / 2 - 4;
			this.MouseWheel += panel1_MouseWheel;
		}

		/// <summary>
		/// Runs on each opening of the menu, so the pin caption always matches TopMost, which
		/// InitializeComponent sets to true.
		/// </summary>
		private void RightCMS_Opening(object sender, CancelEventArgs e)
		{
			if (base.TopMost)
			{
				this.topItem.Text = "取消置顶";
			}
			else
			{
				this.topItem.Text = "置顶窗体";
			}
		}

		private void TopItemClick(object sender, EventArgs e)
		{
			base.TopMost = !base.TopMost;
		}

		private void CloseItemClick(object sender, EventArgs e)
		{
			GC.Collect();
			base.Close();
		}

		private void copyItem_Click(object sender, EventArgs e)
		{
			this.CopyTo(this.duiPictureBox1.Image);
		}

		private void SaveFile(Image bmp)
		{
			// Builds a timestamp suffix for the default file name; the loop drops any '/', ':' and
			// space characters and keeps the rest in order.
			string newValue = DateTime.Now.ToString("yyyyMMddhhmmss");
			string text = null;
			string text2 = newValue;
			for (int i = 0; i < text2.Length; i++)
			{
				char c = text2[i];
				bool flag;
				switch (c)
				{
				case '/':
				case ':':
					flag = false;
					break;
				default:
					flag = (c != ' ');
					break;
				}
				if (flag)
				{
					text += c.ToString();
				}
			}
			this.saveFileDialog1.Filter = "png文件|*.png|jpg文件|*.jpg|bmp文件|*.bmp|gif文件|*.gif";
			this.saveFileDialog1.Title = "保存位置";
			this.saveFileDialog1.FileName = StaticValue.CatchName + "_" + text;
			this.saveFileDialog1.FilterIndex = 0;
			CenterForm.CenterChild(this);
			if (this.saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// The format follows the extension by exact, case-sensitive match, so ".JPG" or
				// any unlisted extension saves as PNG; with no extension nothing is saved.
				string extension = System.IO.Path.GetExtension(this.saveFileDialog1.FileName);
				ImageFormat format = ImageFormat.Png;
				if (extension != "")
				{
					string text3 = extension;
					switch (text3)
					{
					case ".jpg":
						format = ImageFormat.Jpeg;
						break;
					case ".bmp":
						format = ImageFormat.Bmp;
						break;
					case ".png":
						format = ImageFormat.Png;
						break;
					case ".gif":
						format = ImageFormat.Gif;
						break;
					default:
						format = ImageFormat.Png;
						break;
					}
					bmp.SafeSave(this.saveFileDialog1.FileName, format);
				}
			}
		}

		private void saveItem_Click(object sender, EventArgs e)
		{
			this.SaveFile(this.duiPictureBox1.Image);
		}

		private void mouseDoubleClick(object sender, MouseEventArgs e)
		{
			GC.Collect();
			base.Close();
		}

		private void CopyTo(Image bmp)
		{
			ClipboardService.ClipSetImage(bmp, true);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			this.saveFileDialog1 = new SaveFileDialog();
			this.RightMenu.Renderer = new ComboxbtnRenderer(true);
			this.saveItem.Click += this.saveItem_Click;
			this.topItem.Click += this.TopItemClick;
			this.copyItem.Click += this.copyItem_Click;
			this.closeItem.Click += this.CloseItemClick;
			// Switches the caption between its two texts and, in step, shows the "morepush_bg"
			// resource as background or clears it; the caption text is the only state that records
			// which mode is active.
			this.隐藏阴影ToolStripMenuItem.Click += delegate(object a, EventArgs b)
			{
				if (this.隐藏阴影ToolStripMenuItem.Text == "显示阴影")
				{
					this.隐藏阴影ToolStripMenuItem.Text = "隐藏阴影";
					this.BackgroundImage = (System.Drawing.Image)Resources.ResourceManager.GetObject("morepush_bg");
				}
				else
				{
					this.隐藏阴影ToolStripMenuItem.Text = "显示阴影";
					this.BackgroundImage = null;
				}
			};
			this.MouseDoubleClick += this.mouseDoubleClick;
			this.RightMenu.Opening += this.RightCMS_Opening;
			// Runs alongside Form1_Shown, so OriSize is the padded window size after the
			// constructor's sizing.
			this.Shown += delegate(object a, EventArgs b)
			{
				this.OriSize = base.Size;
			};
		}

		/// <summary>
		/// Scales OriSize by percent and rounds, e.g. 208x108 at 0.5 becomes 104x54. If the form's
		/// left or top lies outside the virtual screen, this call only pulls it back and skips the
		/// resize. Width and height are raised to their minimums separately, so the aspect ratio
		/// can shift at the floor.
		/// </summary>
		private void setSize(double percent)
		{
			int num = Convert.ToInt32((double)this.OriSize.Width * percent);
			int num2 = Convert.ToInt32((double)this.OriSize.Height * percent);
			if (base.Left < System.Windows.Forms.SystemInformation.VirtualScreen.Left)
			{
				base.Left = System.Windows.Forms.SystemInformation.VirtualScreen.Left;
			}
			else if (base.Top < System.Windows.Forms.SystemInformation.VirtualScreen.Top)
			{
				base.Top = System.Windows.Forms.SystemInformation.VirtualScreen.Top;
			}
			else
			{
				if (num < this.Minwidth)
				{
					num = this.Minwidth;
				}
				if (num2 < this.Minheight)
				{
					num2 = this.Minheight;
				}
				this.SizeEx = new Size(num, num2);
			}
		}

		/// <summary>
		/// Ctrl plus wheel resets to 100%. Scrolling down subtracts 0.1 while percent is at least
		/// 0.2, so it bottoms out near 0.1; scrolling up adds 0.1 while percent is at most 4.0, so
		/// it tops out near 4.1.
		/// </summary>
		private void panel1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
			{
				this.percent = 1.0;
				this.setSize(1.0);
			}
			else if (e.Delta < 0)
			{
				if (this.percent >= 0.2)
				{
					this.percent -= 0.1;
					this.setSize(this.percent);
				}
			}
			else if (e.Delta > 0 && this.percent <= 4.0)
			{
				this.percent += 0.1;
				this.setSize(this.percent);
			}
		}

		private void Form1_Shown(object sender, EventArgs e)
		{
			// Registers the handle in the shared list; Form1_FormClosed removes it again.
			StaticValue.handles.Add(base.Handle);
			// The minimum height keeps the shown aspect ratio: for a 208x108 window the ratio is
			// about 0.519, so Minheight is 30 x 0.519 rounded to 16.
			this.height_width = this.Todouble(base.Height) / this.Todouble(base.Width);
			this.Minwidth = 30;
			this.Minheight = Convert.ToInt32((double)this.Minwidth * this.height_width);
		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			StaticValue.handles.Remove(base.Handle);
		}

		private void Form1_SizeChanged(object sender, EventArgs e)
		{
			// Guarded because OriSize is zero until Shown; after that, percent tracks the real
			// width, including sizes raised to the minimums in setSize.
			if (this.OriSize.Width != 0)
			{
				double num = (double)base.Width / (double)this.OriSize.Width;
				this.percent = num;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
			this.RightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.closeItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topItem = new System.Windows.Forms.ToolStripMenuItem();
			this.隐藏阴影ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RightMenu.SuspendLayout();
			base.SuspendLayout();
			this.duiPictureBox1.AutoSize = false;
			this.duiPictureBox1.DesignModeCanMove = false;
			this.duiPictureBox1.DesignModeCanResize = false;
			this.duiPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.duiPictureBox1.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.duiPictureBox1.Images = new System.Drawing.Image[1];
			this.duiPictureBox1.Location = new System.Drawing.Point(4, 4);
			this.duiPictureBox1.Margin = new System.Windows.Forms.Padding(4);
			this.duiPictureBox1.Name = "duiPictureBox1";
			this.duiPictureBox1.Size = new System.Drawing.Size(276, 253);
			this.duiPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.duiPictureBox1.SudokuDrawBackImage = true;
			this.RightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.closeItem,
				this.copyItem,
				this.saveItem,
				this.topItem,
				this.隐藏阴影ToolStripMenuItem
			});
			this.RightMenu.Name = "RightMenu";
			this.RightMenu.ShowImageMargin = false;
			this.RightMenu.Size = new System.Drawing.Size(100, 114);
			this.closeItem.Name = "closeItem";
			this.closeItem.Size = new System.Drawing.Size(99, 22);
			this.closeItem.Text = "销毁贴图";
			this.copyItem.Checked = true;
			this.copyItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.copyItem.Name = "copyItem";
			this.copyItem.Size = new System.Drawing.Size(99, 22);
			this.copyItem.Text = "复制图像";
			this.saveItem.Name = "saveItem";
			this.saveItem.Size = new System.Drawing.Size(99, 22);
			this.saveItem.Text = "保存图片";
			this.topItem.Name = "topItem";
			this.topItem.Size = new System.Drawing.Size(99, 22);
			this.topItem.Text = "置顶窗体";
			this.隐藏阴影ToolStripMenuItem.Name = "隐藏阴影ToolStripMenuItem";
			this.隐藏阴影ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
			this.隐藏阴影ToolStripMenuItem.Text = "隐藏阴影";
			base.ActiveFocus = false;
			this.AllowDrop = false;
			base.AnimationType = DSkin.Forms.AnimationTypes.Morph;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = (System.Drawing.Image)CatchTools.Properties.Resources.ResourceManager.GetObject("morepush_bg");
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			base.BorderWidth = 0;
			base.CanResize = false;
			base.ClientSize = new System.Drawing.Size(124, 49);
			this.ContextMenuStrip = this.RightMenu;
			base.ControlBox = false;
			base.DoubleClickMaximized = false;
			base.DragChangeBackImage = false;
			base.DrawIcon = false;
			base.DuiBackgroundRender.BorderWidth = 0;
			this.DUIControls.Add(this.duiPictureBox1);
			base.EnableAnimation = false;
			this.Font = new System.Drawing.Font("微软雅黑", 10f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FmScreenPaste";
			base.Padding = new System.Windows.Forms.Padding(10);
			base.ShadowColor = System.Drawing.Color.DarkGray;
			base.ShadowWidth = 10;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.ShowSystemButtons = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.SudokuDrawBackImage = true;
			base.SudokuPartitionWidth = new System.Windows.Forms.Padding(10);
			base.SystemButtonsGap = 5;
			base.SystemButtonsOffset = new System.Drawing.Point(15, 22);
			this.Text = "";
			base.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.RightMenu.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private struct FmRECT
		{
			public int left;

			public int top;

			public int right;

			public int bottom;
		}

		/// <summary>
		/// The MouseDirection codes 10, 11, 12 and 15 and the SizeType corner codes 13, 14, 16 and
		/// 17 together cover the values 10 to 17 with no overlap.
		/// </summary>
		public enum MouseDirection
		{
			None = -1,
			WMSZ_LEFT = 10,
			WMSZ_RIGHT = 11,
			WMSZ_TOP = 12,
			WMSZ_BOTTOM = 15
		}

		public static class SizeType
		{
			public const int LeftTop = 13;

			public const int RightTop = 14;

			public const int LeftBottom = 16;

			public const int RightBottom = 17;

			public const int None = -1;
		}
	}
}
