/*
 * A borderless, topmost note window that shows a string passed in through SendTxt in a rich text
 * box. Its right-click menu can copy, paste as plain Unicode text, save to a file, toggle topmost
 * and toggle the shadow background. The constructor runs InitializeComponent first, then wires the
 * menu and key handlers and rescales the size, padding and title-bar labels through
 * PrimaryScreen.DPIValue. The Resize handler repeats that label layout. Shown and FormClosed add
 * and remove the window handle in the shared StaticValue.handles list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CatchTools.Properties;
using System.IO;
using DSkin.DirectUI;
using DSkin.Forms;
namespace CatchTools
{
    /// <summary>
    /// 粘贴字符串窗体
    /// </summary>
    public class FmPasteString : DSkinForm
    {
        private SaveFileDialog saveFileDialog1;
        private RichTextBoxEx richTextBox1;
        private IContainer components = null;
        private ContextMenuHelp contextMenuHelp1;
        private ToolStripMenuItem 复制文本ToolStripMenuItem;
        private ToolStripMenuItem 复制全部ToolStripMenuItem;
        private ToolStripMenuItem 粘贴文本ToolStripMenuItem;
        private ToolStripMenuItem 保存文本ToolStripMenuItem;
        private ToolStripMenuItem 取消置顶ToolStripMenuItem;
        private ToolStripMenuItem 隐藏阴影ToolStripMenuItem;
        private ToolStripMenuItem 销毁便签ToolStripMenuItem;
        private DSkin.Controls.ControlHost controlHost1;
        private DSkin.DirectUI.DuiLabel duiLabel1;
        private DSkin.DirectUI.DuiBaseControl duiBaseControl2;
        private DSkin.DirectUI.DuiLabel duiLabel2;
        public FmPasteString()
        {
            // Every control referenced below is created here, so any of the following lines moved
            // above this call would throw a NullReferenceException.
            this.InitializeComponent();

            this.richTextBox1.ContextMenuStrip = this.contextMenuHelp1;

            this.saveFileDialog1 = new SaveFileDialog();

            // The topmost item's caption is recomputed from TopMost each time the menu opens, so
            // it stays correct after the menu toggles the state.
            this.contextMenuHelp1.Opening += new CancelEventHandler(this.RightCMS_Opening);
            this.contextMenuHelp1.Renderer = new ComboxbtnRenderer(true);


            this.AutoScaleMode = AutoScaleMode.Font;

            // These scaled values replace the ClientSize and Padding that InitializeComponent
            // assigned.
            this.Size = new Size(PrimaryScreen.DPIValue(270), PrimaryScreen.DPIValue(240));
            this.Padding = new Padding(PrimaryScreen.DPIValue(4), PrimaryScreen.DPIValue(25), PrimaryScreen.DPIValue(4), PrimaryScreen.DPIValue(4));
            this.duiBaseControl2.Width = this.Size.Width - PrimaryScreen.DPIValue(8);
            this.duiBaseControl2.Height = PrimaryScreen.DPIValue(1);
            this.duiLabel1.Top = PrimaryScreen.DPIValue(4);
            this.duiLabel1.Left = PrimaryScreen.DPIValue(6);
            this.duiLabel2.Top = PrimaryScreen.DPIValue(4);
            // The × is placed 15 scaled units left of the divider's right end. If DPIValue returns
            // its argument unchanged, a width of 270 gives a divider of 262 and puts the × at left
            // 247.
            this.duiLabel2.Left = this.duiBaseControl2.Width - PrimaryScreen.DPIValue(15);
            this.duiLabel2.MouseClick += (arg, e) =>
             {
                 this.Close();
             };
            this.Click += (arg, e) =>
             {
                 this.Close();
             };
            this.richTextBox1.KeyDown += (arg, e) =>
            {

                // Default Ctrl+V handling is suppressed, and only the clipboard's Unicode text
                // format is inserted instead.
                if (e.Control && e.KeyCode == Keys.V)
                {
                    e.SuppressKeyPress = true;
                    this.richTextBox1.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                } 
            };
        }
        #region 自定义函数功能
        /// <summary>
        /// This declaration hides Form.Close, so calls on this type land here. It skips an already
        /// disposed form and swallows any exception from the base close, so repeated close requests
        /// from ×, Escape, clicks and the menu do nothing more.
        /// </summary>
        private void Close()
        {
            if (!this.IsDisposed)
            {
                try
                {
                    ((Form)this).Close();
                }
                catch
                {

                }
            }
        }

        private void RightCMS_Opening(object sender, CancelEventArgs e)
        {
            if (this.TopMost)
            {
                this.取消置顶ToolStripMenuItem.Text = "取消置顶";
            }
            else
                this.取消置顶ToolStripMenuItem.Text = "置顶窗体";

        }
        /// <summary>
        /// 传入搜内容
        /// </summary>
        /// <param name="str"></param>
        public void SendTxt(string str)
        {
            this.richTextBox1.ImeMode = ImeMode.Hangul;//输入法调到韩文
            // Replaces the box content rather than appending to it.
            this.richTextBox1.Text = str;

        }

        private void FmPasteString_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 菜单单击事件
        /// <summary>
        /// 右键菜单单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dispatch is by Name. The names assigned in InitializeComponent must match these
            // labels exactly, or a click falls to default and does nothing.
            ToolStripMenuItem tms = (ToolStripMenuItem)sender;
            switch (tms.Name)//多单条件
            {
                case "复制文本ToolStripMenuItem":
                    this.richTextBox1.Copy();//复制选择框中的文本
                    break;
                case "复制全部ToolStripMenuItem":
                    this.richTextBox1.SelectAll();//全选文本
                    this.richTextBox1.Copy();//复制选择框中的文本
                    break;
                case "粘贴文本ToolStripMenuItem":
                    this.richTextBox1.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));        //插入剪贴板的对象
                    break;
                case "保存文本ToolStripMenuItem":
                    this.SaveFile(this.richTextBox1.Text);
                    break;
                case "销毁便签ToolStripMenuItem":
                    this.Close();//关闭窗体

                    break;
                case "取消置顶ToolStripMenuItem":
                    // Only TopMost changes here; the caption follows on the next menu opening
                    // through RightCMS_Opening.
                    this.TopMost = !this.TopMost;//取反，本来是最上层，取反变成置于顶端//取反，本来不是最上层，取反变成置底端
                    break;
                case "隐藏阴影ToolStripMenuItem":
                    // The caption doubles as the shadow state. It starts as "隐藏阴影" with the
                    // background image set, so the first click clears the image and switches the
                    // caption to "显示阴影".
                    if (this.隐藏阴影ToolStripMenuItem.Text == "显示阴影")
                    {
                        this.隐藏阴影ToolStripMenuItem.Text = "隐藏阴影";
                        this.BackgroundImage = Resources.morepush_pastebg;
                    }
                    else
                    {
                        this.隐藏阴影ToolStripMenuItem.Text = "显示阴影";
                        this.BackgroundImage = null;

                    }

                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 保存文本
        /// <summary>
        /// 保存文本
        /// </summary>
        /// <param name="txt"></param>
        private void SaveFile(string txt)
        {
            // "hh" is a 12-hour clock, so 13:05:09 and 01:05:09 both yield hour digits 01.
            string Strtime = System.DateTime.Now.ToString("yyyyMMddhhmmss");
            string name = null;
            // The loop drops '/', ':' and spaces; this format string yields only digits, so the
            // default name becomes 文本_ followed by the 14-digit stamp.
            foreach (char value in Strtime) { if (value != '/' && value != ':' && value != ' ') name += value.ToString(); }
            this.saveFileDialog1.Filter = "文本文件| *.txt|所有文件|*.*";

            this.saveFileDialog1.Title = "保存位置";    //标题
            this.saveFileDialog1.FileName = "文本_" + name;//文件名
            this.saveFileDialog1.FilterIndex = 0;      //保存档类型显示在选项。
            this.ShowIcon = false;
            CenterForm.CenterChild(this);//设置子窗口居中显示

            if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Guards against an empty file name even after OK.
                if (this.saveFileDialog1.FileName != "")
                {
                    string str = txt;
                    // CreateText replaces the content of an existing file,
                    // creates the file if missing, and writes UTF-8.
                    StreamWriter sw = File.CreateText(this.saveFileDialog1.FileName);
                    sw.Write(str);
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Mirrors the constructor's layout, so the divider keeps spanning the width minus 8 scaled
        /// units and the × stays at the right edge after a resize.
        /// </summary>
        private void FmPasteString_Resize(object sender, EventArgs e)
        {
            this.duiBaseControl2.Width = this.Size.Width - PrimaryScreen.DPIValue(8);
            this.duiBaseControl2.Height = PrimaryScreen.DPIValue(1);
            this.duiLabel1.Top = PrimaryScreen.DPIValue(4);
            this.duiLabel1.Left = PrimaryScreen.DPIValue(6);
            this.duiLabel2.Top = PrimaryScreen.DPIValue(4);
            this.duiLabel2.Left = this.duiBaseControl2.Width - PrimaryScreen.DPIValue(15);
        }

        private void FmPastColor_Shown(object sender, EventArgs e)
        {
            // The handle is registered once the window is shown and removed in FormClosed, so the
            // list holds it only while the note is open.
            StaticValue.handles.Add(this.Handle);
        }

        private void FmPastColor_FormClosed(object sender, FormClosedEventArgs e)
        {
            StaticValue.handles.Remove(this.Handle);
        }

        /// <summary>
        /// base.OnKeyDown is not called, so the form's own KeyDown event is not raised. Escape
        /// typed in the text box is handled by that box's KeyDown handler instead.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.richTextBox1 = new CatchTools.RichTextBoxEx();
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.duiLabel2 = new DSkin.DirectUI.DuiLabel();
            this.duiBaseControl2 = new DSkin.DirectUI.DuiBaseControl();
            this.contextMenuHelp1 = new CatchTools.ContextMenuHelp();
            this.复制文本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴文本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存文本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.销毁便签ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消置顶ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏阴影ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlHost1.SuspendLayout();
            this.contextMenuHelp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.richTextBox1);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(8, 29);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.controlHost1.Size = new System.Drawing.Size(276, 234);
            this.controlHost1.TabIndex = 3;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.richTextBox1.Location = new System.Drawing.Point(5, 0);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.richTextBox1.Size = new System.Drawing.Size(271, 234);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.duiLabel1.Location = new System.Drawing.Point(4, 6);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(32, 20);
            this.duiLabel1.Text = "便签";
            this.duiLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // duiLabel2
            // 
            this.duiLabel2.AutoSize = true;
            this.duiLabel2.DesignModeCanResize = false;
            this.duiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiLabel2.Location = new System.Drawing.Point(270, 6);
            this.duiLabel2.Name = "duiLabel2";
            this.duiLabel2.Size = new System.Drawing.Size(18, 24);
            this.duiLabel2.Text = "×";
            // 
            // duiBaseControl2
            // 
            this.duiBaseControl2.AutoSize = false;
            this.duiBaseControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.duiBaseControl2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiBaseControl2.Location = new System.Drawing.Point(4, 28);
            this.duiBaseControl2.Name = "duiBaseControl2";
            this.duiBaseControl2.Size = new System.Drawing.Size(284, 1);
            // 
            // contextMenuHelp1
            // 
            this.contextMenuHelp1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制文本ToolStripMenuItem,
            this.复制全部ToolStripMenuItem,
            this.粘贴文本ToolStripMenuItem,
            this.保存文本ToolStripMenuItem,
            this.销毁便签ToolStripMenuItem,
            this.取消置顶ToolStripMenuItem,
            this.隐藏阴影ToolStripMenuItem});
            this.contextMenuHelp1.Name = "标题";
            this.contextMenuHelp1.ShowImageMargin = false;
            this.contextMenuHelp1.Size = new System.Drawing.Size(100, 158);
            // 
            // 复制文本ToolStripMenuItem
            // 
            this.复制文本ToolStripMenuItem.Name = "复制文本ToolStripMenuItem";
            this.复制文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.复制文本ToolStripMenuItem.Text = "复制文本";
            this.复制文本ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 复制全部ToolStripMenuItem
            // 
            this.复制全部ToolStripMenuItem.Name = "复制全部ToolStripMenuItem";
            this.复制全部ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.复制全部ToolStripMenuItem.Text = "复制全部";
            this.复制全部ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 粘贴文本ToolStripMenuItem
            // 
            this.粘贴文本ToolStripMenuItem.Name = "粘贴文本ToolStripMenuItem";
            this.粘贴文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.粘贴文本ToolStripMenuItem.Text = "粘贴文本";
            this.粘贴文本ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 保存文本ToolStripMenuItem
            // 
            this.保存文本ToolStripMenuItem.Name = "保存文本ToolStripMenuItem";
            this.保存文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.保存文本ToolStripMenuItem.Text = "保存文本";
            this.保存文本ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 销毁便签ToolStripMenuItem
            // 
            this.销毁便签ToolStripMenuItem.Name = "销毁便签ToolStripMenuItem";
            this.销毁便签ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.销毁便签ToolStripMenuItem.Text = "销毁便签";
            this.销毁便签ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 取消置顶ToolStripMenuItem
            // 
            this.取消置顶ToolStripMenuItem.Name = "取消置顶ToolStripMenuItem";
            this.取消置顶ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.取消置顶ToolStripMenuItem.Text = "取消置顶";
            this.取消置顶ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 隐藏阴影ToolStripMenuItem
            // 
            this.隐藏阴影ToolStripMenuItem.Name = "隐藏阴影ToolStripMenuItem";
            this.隐藏阴影ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.隐藏阴影ToolStripMenuItem.Text = "隐藏阴影";
            this.隐藏阴影ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // FmPasteString
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::CatchTools.Properties.Resources.morepush_pastebg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BorderWidth = 4;
            this.CaptionHeight = 4;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.ControlBox = false;
            this.Controls.Add(this.controlHost1);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.DUIControls.Add(this.duiBaseControl2);
            this.DUIControls.Add(this.duiLabel1);
            this.DUIControls.Add(this.duiLabel2);
            this.EnableAnimation = false;
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmPasteString";
            this.Padding = new System.Windows.Forms.Padding(4, 25, 4, 4);
            this.RoundStyle = DSkin.Common.RoundStyle.None;
            this.ShadowColor = System.Drawing.Color.White;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SudokuDrawBackImage = true;
            this.SudokuPartitionWidth = new System.Windows.Forms.Padding(10);
            this.SystemButtonsGap = 5;
            this.SystemButtonsOffset = new System.Drawing.Point(15, 22);
            this.Text = "";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FmPastColor_FormClosed);
            this.Shown += new System.EventHandler(this.FmPastColor_Shown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FmPasteString_MouseDoubleClick);
            this.Resize += new System.EventHandler(this.FmPasteString_Resize);
            this.controlHost1.ResumeLayout(false);
            this.contextMenuHelp1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
