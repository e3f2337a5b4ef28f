using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using Newtonsoft.Json;
using System.Dynamic;

namespace CatchTools
{
    public partial class DrawArea : Form
    {
        /// <summary>
        /// Right-docked toolbar items are placed by add order: the last added sits rightmost, so
        /// reordering Controls.Add moves buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchTools.DrawArea));
            this.toolspanel = new System.Windows.Forms.Panel();
            this.clearlineBtn = new ListButton();
            this.LabelBrightness = new ListButton();
            this.trackBrightness = new DSkin.Controls.DSkinTrackBar();
            this.LabelContrast = new ListButton();
            this.trackContrast = new DSkin.Controls.DSkinTrackBar();
            this.DrawColumn = new CatchTools.PictureBoxEx();
            this.DrawMagic = new CatchTools.PictureBoxEx();
            this.DrawTable = new CatchTools.PictureBoxEx();
            this.DrawRectangle = new System.Windows.Forms.PictureBox();
            this.DrawEllipse = new System.Windows.Forms.PictureBox();
            this.DrawPolygon = new System.Windows.Forms.PictureBox();
            this.DrawLine = new System.Windows.Forms.PictureBox();
            this.DrawArrow = new System.Windows.Forms.PictureBox();
            this.DrawText = new System.Windows.Forms.PictureBox();
            this.DrawRectangleFill = new System.Windows.Forms.PictureBox();
            this.DrawHighlight = new System.Windows.Forms.PictureBox();
            this.DrawMosaic = new System.Windows.Forms.PictureBox();
            this.DrawGaus = new System.Windows.Forms.PictureBox();
            this.DrawStep = new System.Windows.Forms.PictureBox();
            this.DrawUndo = new System.Windows.Forms.PictureBox();
            this.DrawRedo = new System.Windows.Forms.PictureBox();
            this.DrawRecoder = new System.Windows.Forms.PictureBox();
            this.DrawChanel = new System.Windows.Forms.PictureBox();
            this.DrawUpload = new System.Windows.Forms.PictureBox();
            this.DrawSave = new System.Windows.Forms.PictureBox();
            this.DrawOCR = new System.Windows.Forms.PictureBox();
            this.DrawPaste = new System.Windows.Forms.PictureBox();
            this.DrawCopyshadow = new System.Windows.Forms.PictureBox();
            this.DrawCopy = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ToolsBtn = new System.Windows.Forms.Panel();
            this.ShowCross = new System.Windows.Forms.PictureBox();
            this.upDownButtonEx = new CatchTools.UpDownButtonEx();
            this.fontsizeButton = new ListButton();
            this.fontstyleButton = new ListButton();
            this.RectangleDot = new System.Windows.Forms.PictureBox();
            this.EllipseDot = new System.Windows.Forms.PictureBox();
            this.LineDot = new System.Windows.Forms.PictureBox();
            this.ArrowBoth = new System.Windows.Forms.PictureBox();
            this.TextDot = new System.Windows.Forms.PictureBox();
            this.Ellipse1 = new System.Windows.Forms.PictureBox();
            this.Ellipse2 = new System.Windows.Forms.PictureBox();
            this.Ellipse3 = new System.Windows.Forms.PictureBox();
            this.RectangleCus = new System.Windows.Forms.PictureBox();
            this.Rectangle1 = new System.Windows.Forms.PictureBox();
            this.Rectangle2 = new System.Windows.Forms.PictureBox();
            this.Rectangle3 = new System.Windows.Forms.PictureBox();
            this.Rectangle4 = new System.Windows.Forms.PictureBox();
            this.Rectangle5 = new System.Windows.Forms.PictureBox();
            this.Rectangle6 = new System.Windows.Forms.PictureBox();
            this.Rectangle7 = new System.Windows.Forms.PictureBox();
            this.multiBtn = new System.Windows.Forms.Panel();
            this.P2_DrawChanel = new System.Windows.Forms.PictureBox();
            this.P2_DrawOCR = new System.Windows.Forms.PictureBox();
            this.P2_DrawSave = new System.Windows.Forms.PictureBox();
            this.OcrBtn = new System.Windows.Forms.Panel();
            this.listButton4 = new ListButton();
            this.listButton3 = new ListButton();
            this.listButton5 = new ListButton();
            this.listButton2 = new ListButton();
            this.listButton1 = new ListButton();
            this.OCRExPanel = new System.Windows.Forms.Panel();
            this.ColumnOCR = new ListButton();
            this.ColumnGuid = new ListButton();
            this.ColumnDraw = new ListButton();
            this.OCRMagicPanel = new System.Windows.Forms.Panel();
            this.CopyTran = new ListButton();
            this.BtnOCRMagic = new ListButton();
            this.OCRTablePanel = new System.Windows.Forms.Panel();
            this.DrawSplitLineY = new CatchTools.PictureBoxEx();
            this.DrawSplitLineX = new CatchTools.PictureBoxEx();
            this.DrawLineY = new CatchTools.PictureBoxEx();
            this.DrawLineX = new CatchTools.PictureBoxEx();
            this.DrawLineMove = new CatchTools.PictureBoxEx();
            this.BtnDrawTable = new ListButton();
            this.toolspanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DrawColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawMagic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRectangle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawEllipse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawPolygon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRectangleFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawHighlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawMosaic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawGaus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawUndo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRedo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRecoder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawChanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawOCR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawPaste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawCopyshadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawCopy)).BeginInit();
            this.ToolsBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowCross)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownButtonEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RectangleDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EllipseDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArrowBoth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RectangleCus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle7)).BeginInit();
            this.multiBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawChanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawOCR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawSave)).BeginInit();
            this.OcrBtn.SuspendLayout();
            this.OCRExPanel.SuspendLayout();
            this.OCRMagicPanel.SuspendLayout();
            this.OCRTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSplitLineY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSplitLineX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineMove)).BeginInit();
            this.SuspendLayout();
            // 
            // toolspanel
            // 
            this.toolspanel.AutoSize = true;
            this.toolspanel.BackColor = System.Drawing.Color.White;
            this.toolspanel.Controls.Add(this.clearlineBtn);
            this.toolspanel.Controls.Add(this.LabelBrightness);
            this.toolspanel.Controls.Add(this.trackBrightness);
            this.toolspanel.Controls.Add(this.LabelContrast);
            this.toolspanel.Controls.Add(this.trackContrast);
            this.toolspanel.Controls.Add(this.DrawColumn);
            this.toolspanel.Controls.Add(this.DrawMagic);
            this.toolspanel.Controls.Add(this.DrawTable);
            this.toolspanel.Controls.Add(this.DrawRectangle);
            this.toolspanel.Controls.Add(this.DrawEllipse);
            this.toolspanel.Controls.Add(this.DrawPolygon);
            this.toolspanel.Controls.Add(this.DrawLine);
            this.toolspanel.Controls.Add(this.DrawArrow);
            this.toolspanel.Controls.Add(this.DrawText);
            this.toolspanel.Controls.Add(this.DrawRectangleFill);
            this.toolspanel.Controls.Add(this.DrawHighlight);
            this.toolspanel.Controls.Add(this.DrawMosaic);
            this.toolspanel.Controls.Add(this.DrawGaus);
            this.toolspanel.Controls.Add(this.DrawStep);
            this.toolspanel.Controls.Add(this.DrawUndo);
            this.toolspanel.Controls.Add(this.DrawRedo);
            this.toolspanel.Controls.Add(this.DrawRecoder);
            this.toolspanel.Controls.Add(this.DrawChanel);
            this.toolspanel.Controls.Add(this.DrawUpload);
            this.toolspanel.Controls.Add(this.DrawSave);
            this.toolspanel.Controls.Add(this.DrawOCR);
            this.toolspanel.Controls.Add(this.DrawPaste);
            this.toolspanel.Controls.Add(this.DrawCopyshadow);
            this.toolspanel.Controls.Add(this.DrawCopy);
            this.toolspanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolspanel.Location = new System.Drawing.Point(229, 12);
            this.toolspanel.MaximumSize = new System.Drawing.Size(0, 35);
            this.toolspanel.MinimumSize = new System.Drawing.Size(0, 35);
            this.toolspanel.Name = "toolspanel";
            this.toolspanel.Size = new System.Drawing.Size(1151, 35);
            this.toolspanel.TabIndex = 1;
            this.toolspanel.Visible = false;
            // 
            // clearlineBtn
            // 
            this.clearlineBtn.AutoSize = true;
            this.clearlineBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.clearlineBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clearlineBtn.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.clearlineBtn.IsBorder = false;
            this.clearlineBtn.isStop = false;
            this.clearlineBtn.ListItems = null;
            this.clearlineBtn.Location = new System.Drawing.Point(0, 0);
            this.clearlineBtn.Name = "clearlineBtn";
            this.clearlineBtn.Size = new System.Drawing.Size(80, 35);
            this.clearlineBtn.TabIndex = 29;
            this.clearlineBtn.Tag = "删除图片中线条";
            this.clearlineBtn.Text = "删除线条";
            this.clearlineBtn.UseVisualStyleBackColor = true;
            this.clearlineBtn.Click += new System.EventHandler(this.clearlineBtn_Click);
            // 
            // LabelBrightness
            // 
            this.LabelBrightness.Dock = System.Windows.Forms.DockStyle.Right;
            this.LabelBrightness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LabelBrightness.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.LabelBrightness.IsBorder = false;
            this.LabelBrightness.isStop = true;
            this.LabelBrightness.ListItems = null;
            this.LabelBrightness.Location = new System.Drawing.Point(80, 0);
            this.LabelBrightness.Name = "LabelBrightness";
            this.LabelBrightness.Size = new System.Drawing.Size(51, 35);
            this.LabelBrightness.TabIndex = 33;
            this.LabelBrightness.Tag = "字体大小";
            this.LabelBrightness.Text = "亮度";
            this.LabelBrightness.UseVisualStyleBackColor = true;
            this.LabelBrightness.Visible = false;
            // 
            // trackBrightness
            // 
            this.trackBrightness.Dock = System.Windows.Forms.DockStyle.Right;
            this.trackBrightness.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.Repeate;
            this.trackBrightness.InnerPadding = 8;
            this.trackBrightness.IsEllipsePointButton = false;
            this.trackBrightness.Location = new System.Drawing.Point(131, 0);
            this.trackBrightness.MainLineBorderColor = System.Drawing.Color.Black;
            this.trackBrightness.MainLineBorderWidth = 1;
            this.trackBrightness.MainLineBrushDown = null;
            this.trackBrightness.MainLineBrushUp = null;
            this.trackBrightness.MainLineColorDown = System.Drawing.Color.White;
            this.trackBrightness.MainLineColorUp = System.Drawing.Color.Silver;
            this.trackBrightness.MainLineWidth = 5;
            this.trackBrightness.Maximum = 150;
            this.trackBrightness.Minimum = 100;
            this.trackBrightness.Name = "trackBrightness";
            this.trackBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.trackBrightness.PointButtonBorderColor = System.Drawing.Color.Black;
            this.trackBrightness.PointButtonBorderWidth = 1;
            this.trackBrightness.PointButtonHoverColor = System.Drawing.Color.White;
            this.trackBrightness.PointButtonHoverImage = null;
            this.trackBrightness.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.trackBrightness.PointButtonNormalImage = null;
            this.trackBrightness.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.trackBrightness.PointButtonPressImage = null;
            this.trackBrightness.PointButtonSize = new System.Drawing.Size(10, 10);
            this.trackBrightness.Size = new System.Drawing.Size(116, 35);
            this.trackBrightness.TabIndex = 34;
            this.trackBrightness.Text = "trackBrightness";
            this.trackBrightness.Value = 100;
            this.trackBrightness.Visible = false;
            this.trackBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBrightness_MouseUp);
            // 
            // LabelContrast
            // 
            this.LabelContrast.Dock = System.Windows.Forms.DockStyle.Right;
            this.LabelContrast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LabelContrast.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.LabelContrast.IsBorder = false;
            this.LabelContrast.isStop = true;
            this.LabelContrast.ListItems = null;
            this.LabelContrast.Location = new System.Drawing.Point(247, 0);
            this.LabelContrast.Name = "LabelContrast";
            this.LabelContrast.Size = new System.Drawing.Size(62, 35);
            this.LabelContrast.TabIndex = 25;
            this.LabelContrast.Tag = "字体大小";
            this.LabelContrast.Text = "对比度";
            this.LabelContrast.UseVisualStyleBackColor = true;
            this.LabelContrast.Visible = false;
            // 
            // trackContrast
            // 
            this.trackContrast.Dock = System.Windows.Forms.DockStyle.Right;
            this.trackContrast.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.Repeate;
            this.trackContrast.InnerPadding = 8;
            this.trackContrast.IsEllipsePointButton = false;
            this.trackContrast.Location = new System.Drawing.Point(309, 0);
            this.trackContrast.MainLineBorderColor = System.Drawing.Color.Black;
            this.trackContrast.MainLineBorderWidth = 1;
            this.trackContrast.MainLineBrushDown = null;
            this.trackContrast.MainLineBrushUp = null;
            this.trackContrast.MainLineColorDown = System.Drawing.Color.White;
            this.trackContrast.MainLineColorUp = System.Drawing.Color.Silver;
            this.trackContrast.MainLineWidth = 5;
            this.trackContrast.Maximum = 150;
            this.trackContrast.Minimum = 100;
            this.trackContrast.Name = "trackContrast";
            this.trackContrast.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.trackContrast.PointButtonBorderColor = System.Drawing.Color.Black;
            this.trackContrast.PointButtonBorderWidth = 1;
            this.trackContrast.PointButtonHoverColor = System.Drawing.Color.White;
            this.trackContrast.PointButtonHoverImage = null;
            this.trackContrast.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.trackContrast.PointButtonNormalImage = null;
            this.trackContrast.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.trackContrast.PointButtonPressImage = null;
            this.trackContrast.PointButtonSize = new System.Drawing.Size(10, 10);
            this.trackContrast.Size = new System.Drawing.Size(122, 35);
            this.trackContrast.TabIndex = 32;
            this.trackContrast.Text = "trackContrast";
            this.trackContrast.Value = 100;
            this.trackContrast.Visible = false;
            this.trackContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackContrast_MouseUp);
            // 
            // DrawColumn
            // 
            this.DrawColumn.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawColumn.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawColumn.Image = ((System.Drawing.Image)(resources.GetObject("DrawColumn.Image")));
            this.DrawColumn.Location = new System.Drawing.Point(431, 0);
            this.DrawColumn.Name = "DrawColumn";
            this.DrawColumn.Selected = false;
            this.DrawColumn.Size = new System.Drawing.Size(30, 35);
            this.DrawColumn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawColumn.TabIndex = 24;
            this.DrawColumn.TabStop = false;
            this.DrawColumn.Tag = "竖排编辑";
            this.DrawColumn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawMagic
            // 
            this.DrawMagic.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawMagic.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawMagic.Image = ((System.Drawing.Image)(resources.GetObject("DrawMagic.Image")));
            this.DrawMagic.Location = new System.Drawing.Point(461, 0);
            this.DrawMagic.Name = "DrawMagic";
            this.DrawMagic.Selected = false;
            this.DrawMagic.Size = new System.Drawing.Size(30, 35);
            this.DrawMagic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawMagic.TabIndex = 23;
            this.DrawMagic.TabStop = false;
            this.DrawMagic.Tag = "透视编辑";
            this.DrawMagic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawTable
            // 
            this.DrawTable.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawTable.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawTable.Image = ((System.Drawing.Image)(resources.GetObject("DrawTable.Image")));
            this.DrawTable.Location = new System.Drawing.Point(491, 0);
            this.DrawTable.Name = "DrawTable";
            this.DrawTable.Selected = false;
            this.DrawTable.Size = new System.Drawing.Size(30, 35);
            this.DrawTable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawTable.TabIndex = 22;
            this.DrawTable.TabStop = false;
            this.DrawTable.Tag = "表格编辑";
            this.DrawTable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawRectangle
            // 
            this.DrawRectangle.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawRectangle.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawRectangle.Location = new System.Drawing.Point(521, 0);
            this.DrawRectangle.Name = "DrawRectangle";
            this.DrawRectangle.Size = new System.Drawing.Size(30, 35);
            this.DrawRectangle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawRectangle.TabIndex = 0;
            this.DrawRectangle.TabStop = false;
            this.DrawRectangle.Tag = "矩形";
            this.DrawRectangle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawEllipse
            // 
            this.DrawEllipse.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawEllipse.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawEllipse.Location = new System.Drawing.Point(551, 0);
            this.DrawEllipse.Name = "DrawEllipse";
            this.DrawEllipse.Size = new System.Drawing.Size(30, 35);
            this.DrawEllipse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawEllipse.TabIndex = 1;
            this.DrawEllipse.TabStop = false;
            this.DrawEllipse.Tag = "圆形";
            this.DrawEllipse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawPolygon
            // 
            this.DrawPolygon.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawPolygon.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawPolygon.Location = new System.Drawing.Point(581, 0);
            this.DrawPolygon.Name = "DrawPolygon";
            this.DrawPolygon.Size = new System.Drawing.Size(30, 35);
            this.DrawPolygon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawPolygon.TabIndex = 18;
            this.DrawPolygon.TabStop = false;
            this.DrawPolygon.Tag = "画笔";
            this.DrawPolygon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawLine
            // 
            this.DrawLine.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawLine.Location = new System.Drawing.Point(611, 0);
            this.DrawLine.Name = "DrawLine";
            this.DrawLine.Size = new System.Drawing.Size(30, 35);
            this.DrawLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawLine.TabIndex = 2;
            this.DrawLine.TabStop = false;
            this.DrawLine.Tag = "线条";
            this.DrawLine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawArrow
            // 
            this.DrawArrow.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawArrow.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawArrow.Location = new System.Drawing.Point(641, 0);
            this.DrawArrow.Name = "DrawArrow";
            this.DrawArrow.Size = new System.Drawing.Size(30, 35);
            this.DrawArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawArrow.TabIndex = 15;
            this.DrawArrow.TabStop = false;
            this.DrawArrow.Tag = "箭头";
            this.DrawArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawText
            // 
            this.DrawText.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawText.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawText.Location = new System.Drawing.Point(671, 0);
            this.DrawText.Name = "DrawText";
            this.DrawText.Size = new System.Drawing.Size(30, 35);
            this.DrawText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawText.TabIndex = 4;
            this.DrawText.TabStop = false;
            this.DrawText.Tag = "文字";
            this.DrawText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawRectangleFill
            // 
            this.DrawRectangleFill.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawRectangleFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawRectangleFill.Location = new System.Drawing.Point(701, 0);
            this.DrawRectangleFill.Name = "DrawRectangleFill";
            this.DrawRectangleFill.Size = new System.Drawing.Size(30, 35);
            this.DrawRectangleFill.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawRectangleFill.TabIndex = 20;
            this.DrawRectangleFill.TabStop = false;
            this.DrawRectangleFill.Tag = "矩形填充";
            this.DrawRectangleFill.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawHighlight
            // 
            this.DrawHighlight.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawHighlight.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawHighlight.Location = new System.Drawing.Point(731, 0);
            this.DrawHighlight.Name = "DrawHighlight";
            this.DrawHighlight.Size = new System.Drawing.Size(30, 35);
            this.DrawHighlight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawHighlight.TabIndex = 14;
            this.DrawHighlight.TabStop = false;
            this.DrawHighlight.Tag = "高亮";
            this.DrawHighlight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawMosaic
            // 
            this.DrawMosaic.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawMosaic.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawMosaic.Location = new System.Drawing.Point(761, 0);
            this.DrawMosaic.Name = "DrawMosaic";
            this.DrawMosaic.Size = new System.Drawing.Size(30, 35);
            this.DrawMosaic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawMosaic.TabIndex = 5;
            this.DrawMosaic.TabStop = false;
            this.DrawMosaic.Tag = "马赛克";
            this.DrawMosaic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawGaus
            // 
            this.DrawGaus.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawGaus.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawGaus.Location = new System.Drawing.Point(791, 0);
            this.DrawGaus.Name = "DrawGaus";
            this.DrawGaus.Size = new System.Drawing.Size(30, 35);
            this.DrawGaus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawGaus.TabIndex = 6;
            this.DrawGaus.TabStop = false;
            this.DrawGaus.Tag = "高斯模糊";
            this.DrawGaus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawStep
            // 
            this.DrawStep.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawStep.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawStep.Location = new System.Drawing.Point(821, 0);
            this.DrawStep.Name = "DrawStep";
            this.DrawStep.Size = new System.Drawing.Size(30, 35);
            this.DrawStep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawStep.TabIndex = 17;
            this.DrawStep.TabStop = false;
            this.DrawStep.Tag = "序号";
            this.DrawStep.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawUndo
            // 
            this.DrawUndo.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawUndo.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawUndo.Location = new System.Drawing.Point(851, 0);
            this.DrawUndo.Name = "DrawUndo";
            this.DrawUndo.Size = new System.Drawing.Size(30, 35);
            this.DrawUndo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawUndo.TabIndex = 7;
            this.DrawUndo.TabStop = false;
            this.DrawUndo.Tag = "撤销";
            this.DrawUndo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawRedo
            // 
            this.DrawRedo.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawRedo.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawRedo.Location = new System.Drawing.Point(881, 0);
            this.DrawRedo.Name = "DrawRedo";
            this.DrawRedo.Size = new System.Drawing.Size(30, 35);
            this.DrawRedo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawRedo.TabIndex = 8;
            this.DrawRedo.TabStop = false;
            this.DrawRedo.Tag = "重做";
            this.DrawRedo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawRecoder
            // 
            this.DrawRecoder.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawRecoder.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawRecoder.Location = new System.Drawing.Point(911, 0);
            this.DrawRecoder.Name = "DrawRecoder";
            this.DrawRecoder.Size = new System.Drawing.Size(30, 35);
            this.DrawRecoder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawRecoder.TabIndex = 16;
            this.DrawRecoder.TabStop = false;
            this.DrawRecoder.Tag = "录制";
            this.DrawRecoder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawChanel
            // 
            this.DrawChanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawChanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawChanel.Location = new System.Drawing.Point(941, 0);
            this.DrawChanel.Name = "DrawChanel";
            this.DrawChanel.Size = new System.Drawing.Size(30, 35);
            this.DrawChanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawChanel.TabIndex = 10;
            this.DrawChanel.TabStop = false;
            this.DrawChanel.Tag = "关闭";
            this.DrawChanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawUpload
            // 
            this.DrawUpload.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawUpload.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawUpload.Location = new System.Drawing.Point(971, 0);
            this.DrawUpload.Name = "DrawUpload";
            this.DrawUpload.Size = new System.Drawing.Size(30, 35);
            this.DrawUpload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawUpload.TabIndex = 19;
            this.DrawUpload.TabStop = false;
            this.DrawUpload.Tag = "上传";
            this.DrawUpload.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawSave
            // 
            this.DrawSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawSave.Location = new System.Drawing.Point(1001, 0);
            this.DrawSave.Name = "DrawSave";
            this.DrawSave.Size = new System.Drawing.Size(30, 35);
            this.DrawSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawSave.TabIndex = 9;
            this.DrawSave.TabStop = false;
            this.DrawSave.Tag = "保存";
            this.DrawSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawOCR
            // 
            this.DrawOCR.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawOCR.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawOCR.Location = new System.Drawing.Point(1031, 0);
            this.DrawOCR.Name = "DrawOCR";
            this.DrawOCR.Size = new System.Drawing.Size(30, 35);
            this.DrawOCR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawOCR.TabIndex = 12;
            this.DrawOCR.TabStop = false;
            this.DrawOCR.Tag = "文字识别";
            this.DrawOCR.Visible = false;
            this.DrawOCR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawPaste
            // 
            this.DrawPaste.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawPaste.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawPaste.Location = new System.Drawing.Point(1061, 0);
            this.DrawPaste.Name = "DrawPaste";
            this.DrawPaste.Size = new System.Drawing.Size(30, 35);
            this.DrawPaste.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawPaste.TabIndex = 13;
            this.DrawPaste.TabStop = false;
            this.DrawPaste.Tag = "置顶";
            this.DrawPaste.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawCopyshadow
            // 
            this.DrawCopyshadow.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawCopyshadow.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawCopyshadow.Location = new System.Drawing.Point(1091, 0);
            this.DrawCopyshadow.Name = "DrawCopyshadow";
            this.DrawCopyshadow.Size = new System.Drawing.Size(30, 35);
            this.DrawCopyshadow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawCopyshadow.TabIndex = 21;
            this.DrawCopyshadow.TabStop = false;
            this.DrawCopyshadow.Tag = "阴影复制";
            this.DrawCopyshadow.Visible = false;
            this.DrawCopyshadow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // DrawCopy
            // 
            this.DrawCopy.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.DrawCopy.Location = new System.Drawing.Point(1121, 0);
            this.DrawCopy.Name = "DrawCopy";
            this.DrawCopy.Size = new System.Drawing.Size(30, 35);
            this.DrawCopy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawCopy.TabIndex = 11;
            this.DrawCopy.TabStop = false;
            this.DrawCopy.Tag = "复制";
            this.DrawCopy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Draw_MouseDown);
            // 
            // ToolsBtn
            // 
            this.ToolsBtn.BackColor = System.Drawing.Color.White;
            this.ToolsBtn.Controls.Add(this.ShowCross);
            this.ToolsBtn.Controls.Add(this.upDownButtonEx);
            this.ToolsBtn.Controls.Add(this.fontsizeButton);
            this.ToolsBtn.Controls.Add(this.fontstyleButton);
            this.ToolsBtn.Controls.Add(this.RectangleDot);
            this.ToolsBtn.Controls.Add(this.EllipseDot);
            this.ToolsBtn.Controls.Add(this.LineDot);
            this.ToolsBtn.Controls.Add(this.ArrowBoth);
            this.ToolsBtn.Controls.Add(this.TextDot);
            this.ToolsBtn.Controls.Add(this.Ellipse1);
            this.ToolsBtn.Controls.Add(this.Ellipse2);
            this.ToolsBtn.Controls.Add(this.Ellipse3);
            this.ToolsBtn.Controls.Add(this.RectangleCus);
            this.ToolsBtn.Controls.Add(this.Rectangle1);
            this.ToolsBtn.Controls.Add(this.Rectangle2);
            this.ToolsBtn.Controls.Add(this.Rectangle3);
            this.ToolsBtn.Controls.Add(this.Rectangle4);
            this.ToolsBtn.Controls.Add(this.Rectangle5);
            this.ToolsBtn.Controls.Add(this.Rectangle6);
            this.ToolsBtn.Controls.Add(this.Rectangle7);
            this.ToolsBtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.ToolsBtn.Location = new System.Drawing.Point(26, 77);
            this.ToolsBtn.Margin = new System.Windows.Forms.Padding(0);
            this.ToolsBtn.Name = "ToolsBtn";
            this.ToolsBtn.Size = new System.Drawing.Size(654, 35);
            this.ToolsBtn.TabIndex = 12;
            this.ToolsBtn.Visible = false;
            // 
            // ShowCross
            // 
            this.ShowCross.Cursor = System.Windows.Forms.Cursors.Default;
            this.ShowCross.Dock = System.Windows.Forms.DockStyle.Right;
            this.ShowCross.Location = new System.Drawing.Point(-27, 0);
            this.ShowCross.Name = "ShowCross";
            this.ShowCross.Size = new System.Drawing.Size(30, 35);
            this.ShowCross.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ShowCross.TabIndex = 18;
            this.ShowCross.TabStop = false;
            this.ShowCross.Tag = "取色器";
            this.ShowCross.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShowCross_MouseDown);
            // 
            // upDownButtonEx
            // 
            this.upDownButtonEx.BackColor = System.Drawing.Color.White;
            this.upDownButtonEx.Dock = System.Windows.Forms.DockStyle.Right;
            this.upDownButtonEx.Location = new System.Drawing.Point(3, 0);
            this.upDownButtonEx.MaximumSize = new System.Drawing.Size(50, 35);
            this.upDownButtonEx.MinimumSize = new System.Drawing.Size(50, 35);
            this.upDownButtonEx.Name = "upDownButtonEx";
            this.upDownButtonEx.Size = new System.Drawing.Size(50, 35);
            this.upDownButtonEx.TabIndex = 17;
            this.upDownButtonEx.TabStop = false;
            // 
            // fontsizeButton
            // 
            this.fontsizeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.fontsizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fontsizeButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.fontsizeButton.IsBorder = false;
            this.fontsizeButton.isStop = false;
            this.fontsizeButton.ListItems = null;
            this.fontsizeButton.Location = new System.Drawing.Point(53, 0);
            this.fontsizeButton.Name = "fontsizeButton";
            this.fontsizeButton.Size = new System.Drawing.Size(50, 35);
            this.fontsizeButton.TabIndex = 16;
            this.fontsizeButton.Tag = "字体大小";
            this.fontsizeButton.Text = "14pt";
            this.fontsizeButton.UseVisualStyleBackColor = true;
            // 
            // fontstyleButton
            // 
            this.fontstyleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.fontstyleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fontstyleButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.fontstyleButton.IsBorder = false;
            this.fontstyleButton.isStop = false;
            this.fontstyleButton.ListItems = null;
            this.fontstyleButton.Location = new System.Drawing.Point(103, 0);
            this.fontstyleButton.Name = "fontstyleButton";
            this.fontstyleButton.Size = new System.Drawing.Size(70, 35);
            this.fontstyleButton.TabIndex = 15;
            this.fontstyleButton.Tag = "字体类型";
            this.fontstyleButton.Text = "微软雅黑";
            this.fontstyleButton.UseVisualStyleBackColor = true;
            // 
            // RectangleDot
            // 
            this.RectangleDot.Cursor = System.Windows.Forms.Cursors.Default;
            this.RectangleDot.Dock = System.Windows.Forms.DockStyle.Right;
            this.RectangleDot.Location = new System.Drawing.Point(173, 0);
            this.RectangleDot.Name = "RectangleDot";
            this.RectangleDot.Size = new System.Drawing.Size(30, 35);
            this.RectangleDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.RectangleDot.TabIndex = 10;
            this.RectangleDot.TabStop = false;
            this.RectangleDot.Tag = "虚线框";
            this.RectangleDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // EllipseDot
            // 
            this.EllipseDot.Cursor = System.Windows.Forms.Cursors.Default;
            this.EllipseDot.Dock = System.Windows.Forms.DockStyle.Right;
            this.EllipseDot.Location = new System.Drawing.Point(203, 0);
            this.EllipseDot.Name = "EllipseDot";
            this.EllipseDot.Size = new System.Drawing.Size(30, 35);
            this.EllipseDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.EllipseDot.TabIndex = 12;
            this.EllipseDot.TabStop = false;
            this.EllipseDot.Tag = "虚线圆";
            this.EllipseDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // LineDot
            // 
            this.LineDot.Cursor = System.Windows.Forms.Cursors.Default;
            this.LineDot.Dock = System.Windows.Forms.DockStyle.Right;
            this.LineDot.Location = new System.Drawing.Point(233, 0);
            this.LineDot.Name = "LineDot";
            this.LineDot.Size = new System.Drawing.Size(30, 35);
            this.LineDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.LineDot.TabIndex = 11;
            this.LineDot.TabStop = false;
            this.LineDot.Tag = "虚线段";
            this.LineDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // ArrowBoth
            // 
            this.ArrowBoth.Cursor = System.Windows.Forms.Cursors.Default;
            this.ArrowBoth.Dock = System.Windows.Forms.DockStyle.Right;
            this.ArrowBoth.Location = new System.Drawing.Point(263, 0);
            this.ArrowBoth.Name = "ArrowBoth";
            this.ArrowBoth.Size = new System.Drawing.Size(30, 35);
            this.ArrowBoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ArrowBoth.TabIndex = 14;
            this.ArrowBoth.TabStop = false;
            this.ArrowBoth.Tag = "双向箭头";
            this.ArrowBoth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // TextDot
            // 
            this.TextDot.Cursor = System.Windows.Forms.Cursors.Default;
            this.TextDot.Dock = System.Windows.Forms.DockStyle.Right;
            this.TextDot.Location = new System.Drawing.Point(293, 0);
            this.TextDot.Name = "TextDot";
            this.TextDot.Size = new System.Drawing.Size(30, 35);
            this.TextDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.TextDot.TabIndex = 13;
            this.TextDot.TabStop = false;
            this.TextDot.Tag = "描边文字";
            this.TextDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Ellipse1
            // 
            this.Ellipse1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Ellipse1.Dock = System.Windows.Forms.DockStyle.Right;
            this.Ellipse1.Location = new System.Drawing.Point(323, 0);
            this.Ellipse1.Name = "Ellipse1";
            this.Ellipse1.Size = new System.Drawing.Size(30, 35);
            this.Ellipse1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Ellipse1.TabIndex = 1;
            this.Ellipse1.TabStop = false;
            this.Ellipse1.Tag = "小";
            this.Ellipse1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Ellipse2
            // 
            this.Ellipse2.Cursor = System.Windows.Forms.Cursors.Default;
            this.Ellipse2.Dock = System.Windows.Forms.DockStyle.Right;
            this.Ellipse2.Location = new System.Drawing.Point(353, 0);
            this.Ellipse2.Name = "Ellipse2";
            this.Ellipse2.Size = new System.Drawing.Size(30, 35);
            this.Ellipse2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Ellipse2.TabIndex = 2;
            this.Ellipse2.TabStop = false;
            this.Ellipse2.Tag = "中";
            this.Ellipse2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Ellipse3
            // 
            this.Ellipse3.Cursor = System.Windows.Forms.Cursors.Default;
            this.Ellipse3.Dock = System.Windows.Forms.DockStyle.Right;
            this.Ellipse3.Location = new System.Drawing.Point(383, 0);
            this.Ellipse3.Name = "Ellipse3";
            this.Ellipse3.Size = new System.Drawing.Size(30, 35);
            this.Ellipse3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Ellipse3.TabIndex = 3;
            this.Ellipse3.TabStop = false;
            this.Ellipse3.Tag = "大";
            this.Ellipse3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // RectangleCus
            // 
            this.RectangleCus.Cursor = System.Windows.Forms.Cursors.Default;
            this.RectangleCus.Dock = System.Windows.Forms.DockStyle.Right;
            this.RectangleCus.Location = new System.Drawing.Point(413, 0);
            this.RectangleCus.Name = "RectangleCus";
            this.RectangleCus.Size = new System.Drawing.Size(30, 35);
            this.RectangleCus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.RectangleCus.TabIndex = 19;
            this.RectangleCus.TabStop = false;
            this.RectangleCus.Tag = "自定义色块";
            this.RectangleCus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle1
            // 
            this.Rectangle1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle1.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle1.Location = new System.Drawing.Point(443, 0);
            this.Rectangle1.Name = "Rectangle1";
            this.Rectangle1.Size = new System.Drawing.Size(30, 35);
            this.Rectangle1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle1.TabIndex = 4;
            this.Rectangle1.TabStop = false;
            this.Rectangle1.Tag = "红色";
            this.Rectangle1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle2
            // 
            this.Rectangle2.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle2.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle2.Location = new System.Drawing.Point(473, 0);
            this.Rectangle2.Name = "Rectangle2";
            this.Rectangle2.Size = new System.Drawing.Size(30, 35);
            this.Rectangle2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle2.TabIndex = 5;
            this.Rectangle2.TabStop = false;
            this.Rectangle2.Tag = "黄色";
            this.Rectangle2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle3
            // 
            this.Rectangle3.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle3.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle3.Location = new System.Drawing.Point(503, 0);
            this.Rectangle3.Name = "Rectangle3";
            this.Rectangle3.Size = new System.Drawing.Size(30, 35);
            this.Rectangle3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle3.TabIndex = 6;
            this.Rectangle3.TabStop = false;
            this.Rectangle3.Tag = "蓝色";
            this.Rectangle3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle4
            // 
            this.Rectangle4.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle4.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle4.Location = new System.Drawing.Point(533, 0);
            this.Rectangle4.Name = "Rectangle4";
            this.Rectangle4.Size = new System.Drawing.Size(30, 35);
            this.Rectangle4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle4.TabIndex = 7;
            this.Rectangle4.TabStop = false;
            this.Rectangle4.Tag = "绿色";
            this.Rectangle4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle5
            // 
            this.Rectangle5.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle5.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle5.Location = new System.Drawing.Point(563, 0);
            this.Rectangle5.Name = "Rectangle5";
            this.Rectangle5.Size = new System.Drawing.Size(30, 35);
            this.Rectangle5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle5.TabIndex = 8;
            this.Rectangle5.TabStop = false;
            this.Rectangle5.Tag = "紫色";
            this.Rectangle5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle6
            // 
            this.Rectangle6.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle6.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle6.Location = new System.Drawing.Point(593, 0);
            this.Rectangle6.Name = "Rectangle6";
            this.Rectangle6.Size = new System.Drawing.Size(30, 35);
            this.Rectangle6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle6.TabIndex = 9;
            this.Rectangle6.TabStop = false;
            this.Rectangle6.Tag = "黑色";
            this.Rectangle6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // Rectangle7
            // 
            this.Rectangle7.Cursor = System.Windows.Forms.Cursors.Default;
            this.Rectangle7.Dock = System.Windows.Forms.DockStyle.Right;
            this.Rectangle7.Location = new System.Drawing.Point(623, 0);
            this.Rectangle7.Name = "Rectangle7";
            this.Rectangle7.Size = new System.Drawing.Size(31, 35);
            this.Rectangle7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Rectangle7.TabIndex = 0;
            this.Rectangle7.TabStop = false;
            this.Rectangle7.Tag = "银白";
            this.Rectangle7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tools_MouseDown);
            // 
            // multiBtn
            // 
            this.multiBtn.BackColor = System.Drawing.Color.White;
            this.multiBtn.Controls.Add(this.P2_DrawChanel);
            this.multiBtn.Controls.Add(this.P2_DrawOCR);
            this.multiBtn.Controls.Add(this.P2_DrawSave);
            this.multiBtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.multiBtn.Location = new System.Drawing.Point(26, 132);
            this.multiBtn.Margin = new System.Windows.Forms.Padding(0);
            this.multiBtn.Name = "multiBtn";
            this.multiBtn.Size = new System.Drawing.Size(91, 35);
            this.multiBtn.TabIndex = 13;
            this.multiBtn.Visible = false;
            // 
            // P2_DrawChanel
            // 
            this.P2_DrawChanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.P2_DrawChanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.P2_DrawChanel.Location = new System.Drawing.Point(61, 0);
            this.P2_DrawChanel.Name = "P2_DrawChanel";
            this.P2_DrawChanel.Size = new System.Drawing.Size(30, 35);
            this.P2_DrawChanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.P2_DrawChanel.TabIndex = 8;
            this.P2_DrawChanel.TabStop = false;
            this.P2_DrawChanel.Tag = "关闭";
            this.P2_DrawChanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.P2_DrawSave_MouseDown);
            // 
            // P2_DrawOCR
            // 
            this.P2_DrawOCR.Cursor = System.Windows.Forms.Cursors.Default;
            this.P2_DrawOCR.Dock = System.Windows.Forms.DockStyle.Left;
            this.P2_DrawOCR.Location = new System.Drawing.Point(30, 0);
            this.P2_DrawOCR.Name = "P2_DrawOCR";
            this.P2_DrawOCR.Size = new System.Drawing.Size(31, 35);
            this.P2_DrawOCR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.P2_DrawOCR.TabIndex = 0;
            this.P2_DrawOCR.TabStop = false;
            this.P2_DrawOCR.Tag = "多区域识别";
            this.P2_DrawOCR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.P2_DrawSave_MouseDown);
            // 
            // P2_DrawSave
            // 
            this.P2_DrawSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.P2_DrawSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.P2_DrawSave.Location = new System.Drawing.Point(0, 0);
            this.P2_DrawSave.Name = "P2_DrawSave";
            this.P2_DrawSave.Size = new System.Drawing.Size(30, 35);
            this.P2_DrawSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.P2_DrawSave.TabIndex = 9;
            this.P2_DrawSave.TabStop = false;
            this.P2_DrawSave.Tag = "多区域保存";
            this.P2_DrawSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.P2_DrawSave_MouseDown);
            // 
            // OcrBtn
            // 
            this.OcrBtn.BackColor = System.Drawing.Color.White;
            this.OcrBtn.Controls.Add(this.listButton4);
            this.OcrBtn.Controls.Add(this.listButton3);
            this.OcrBtn.Controls.Add(this.listButton5);
            this.OcrBtn.Controls.Add(this.listButton2);
            this.OcrBtn.Controls.Add(this.listButton1);
            this.OcrBtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.OcrBtn.Location = new System.Drawing.Point(137, 132);
            this.OcrBtn.Margin = new System.Windows.Forms.Padding(0);
            this.OcrBtn.Name = "OcrBtn";
            this.OcrBtn.Size = new System.Drawing.Size(43, 128);
            this.OcrBtn.TabIndex = 14;
            this.OcrBtn.Visible = false;
            // 
            // listButton4
            // 
            this.listButton4.Dock = System.Windows.Forms.DockStyle.Top;
            this.listButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listButton4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.listButton4.IsBorder = false;
            this.listButton4.isStop = false;
            this.listButton4.ListItems = null;
            this.listButton4.Location = new System.Drawing.Point(0, 104);
            this.listButton4.Name = "listButton4";
            this.listButton4.Size = new System.Drawing.Size(43, 26);
            this.listButton4.TabIndex = 19;
            this.listButton4.Text = "条码";
            this.listButton4.UseVisualStyleBackColor = true;
            this.listButton4.Click += new System.EventHandler(this.listButton4_Click);
            // 
            // listButton3
            // 
            this.listButton3.Dock = System.Windows.Forms.DockStyle.Top;
            this.listButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listButton3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.listButton3.IsBorder = false;
            this.listButton3.isStop = false;
            this.listButton3.ListItems = null;
            this.listButton3.Location = new System.Drawing.Point(0, 78);
            this.listButton3.Name = "listButton3";
            this.listButton3.Size = new System.Drawing.Size(43, 26);
            this.listButton3.TabIndex = 18;
            this.listButton3.Text = "公式";
            this.listButton3.UseVisualStyleBackColor = true;
            this.listButton3.Click += new System.EventHandler(this.listButton3_Click);
            // 
            // listButton5
            // 
            this.listButton5.Dock = System.Windows.Forms.DockStyle.Top;
            this.listButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listButton5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.listButton5.IsBorder = false;
            this.listButton5.isStop = false;
            this.listButton5.ListItems = null;
            this.listButton5.Location = new System.Drawing.Point(0, 52);
            this.listButton5.Name = "listButton5";
            this.listButton5.Size = new System.Drawing.Size(43, 26);
            this.listButton5.TabIndex = 20;
            this.listButton5.Text = "竖排";
            this.listButton5.UseVisualStyleBackColor = true;
            this.listButton5.Click += new System.EventHandler(this.ListButton5_Click_1);
            // 
            // listButton2
            // 
            this.listButton2.Dock = System.Windows.Forms.DockStyle.Top;
            this.listButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listButton2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.listButton2.IsBorder = false;
            this.listButton2.isStop = false;
            this.listButton2.ListItems = null;
            this.listButton2.Location = new System.Drawing.Point(0, 26);
            this.listButton2.Name = "listButton2";
            this.listButton2.Size = new System.Drawing.Size(43, 26);
            this.listButton2.TabIndex = 17;
            this.listButton2.Text = "表格";
            this.listButton2.UseVisualStyleBackColor = true;
            this.listButton2.Click += new System.EventHandler(this.listButton2_Click);
            // 
            // listButton1
            // 
            this.listButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listButton1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.listButton1.IsBorder = false;
            this.listButton1.isStop = false;
            this.listButton1.ListItems = null;
            this.listButton1.Location = new System.Drawing.Point(0, 0);
            this.listButton1.Name = "listButton1";
            this.listButton1.Size = new System.Drawing.Size(43, 26);
            this.listButton1.TabIndex = 16;
            this.listButton1.Text = "文本";
            this.listButton1.UseVisualStyleBackColor = true;
            this.listButton1.Click += new System.EventHandler(this.listButton1_Click);
            // 
            // OCRExPanel
            // 
            this.OCRExPanel.BackColor = System.Drawing.Color.White;
            this.OCRExPanel.Controls.Add(this.ColumnOCR);
            this.OCRExPanel.Controls.Add(this.ColumnGuid);
            this.OCRExPanel.Controls.Add(this.ColumnDraw);
            this.OCRExPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.OCRExPanel.Location = new System.Drawing.Point(439, 175);
            this.OCRExPanel.Margin = new System.Windows.Forms.Padding(0);
            this.OCRExPanel.Name = "OCRExPanel";
            this.OCRExPanel.Size = new System.Drawing.Size(210, 35);
            this.OCRExPanel.TabIndex = 15;
            this.OCRExPanel.Visible = false;
            // 
            // ColumnOCR
            // 
            this.ColumnOCR.AutoSize = true;
            this.ColumnOCR.Dock = System.Windows.Forms.DockStyle.Left;
            this.ColumnOCR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnOCR.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ColumnOCR.IsBorder = false;
            this.ColumnOCR.isStop = false;
            this.ColumnOCR.ListItems = null;
            this.ColumnOCR.Location = new System.Drawing.Point(136, 0);
            this.ColumnOCR.Name = "ColumnOCR";
            this.ColumnOCR.Size = new System.Drawing.Size(68, 35);
            this.ColumnOCR.TabIndex = 19;
            this.ColumnOCR.Text = "竖排识别";
            this.ColumnOCR.UseVisualStyleBackColor = true;
            this.ColumnOCR.Click += new System.EventHandler(this.listButton6_Click);
            // 
            // ColumnGuid
            // 
            this.ColumnGuid.AutoSize = true;
            this.ColumnGuid.Dock = System.Windows.Forms.DockStyle.Left;
            this.ColumnGuid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnGuid.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ColumnGuid.IsBorder = false;
            this.ColumnGuid.isStop = false;
            this.ColumnGuid.ListItems = new string[] {
        "从左向右",
        "从右向左"};
            this.ColumnGuid.Location = new System.Drawing.Point(68, 0);
            this.ColumnGuid.Name = "ColumnGuid";
            this.ColumnGuid.Size = new System.Drawing.Size(68, 35);
            this.ColumnGuid.TabIndex = 18;
            this.ColumnGuid.Text = "从左向右";
            this.ColumnGuid.UseVisualStyleBackColor = true;
            this.ColumnGuid.Click += new System.EventHandler(this.ColumnGuid_Click);
            // 
            // ColumnDraw
            // 
            this.ColumnDraw.AutoSize = true;
            this.ColumnDraw.Dock = System.Windows.Forms.DockStyle.Left;
            this.ColumnDraw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnDraw.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ColumnDraw.IsBorder = false;
            this.ColumnDraw.isStop = false;
            this.ColumnDraw.ListItems = null;
            this.ColumnDraw.Location = new System.Drawing.Point(0, 0);
            this.ColumnDraw.Name = "ColumnDraw";
            this.ColumnDraw.Size = new System.Drawing.Size(68, 35);
            this.ColumnDraw.TabIndex = 16;
            this.ColumnDraw.Text = "自动绘制";
            this.ColumnDraw.UseVisualStyleBackColor = true;
            this.ColumnDraw.Click += new System.EventHandler(this.ColumnDraw_Click);
            // 
            // OCRMagicPanel
            // 
            this.OCRMagicPanel.BackColor = System.Drawing.Color.White;
            this.OCRMagicPanel.Controls.Add(this.CopyTran);
            this.OCRMagicPanel.Controls.Add(this.BtnOCRMagic);
            this.OCRMagicPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.OCRMagicPanel.Location = new System.Drawing.Point(439, 225);
            this.OCRMagicPanel.Margin = new System.Windows.Forms.Padding(0);
            this.OCRMagicPanel.Name = "OCRMagicPanel";
            this.OCRMagicPanel.Size = new System.Drawing.Size(136, 35);
            this.OCRMagicPanel.TabIndex = 16;
            this.OCRMagicPanel.Visible = false;
            // 
            // CopyTran
            // 
            this.CopyTran.AutoSize = true;
            this.CopyTran.Dock = System.Windows.Forms.DockStyle.Left;
            this.CopyTran.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CopyTran.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.CopyTran.IsBorder = false;
            this.CopyTran.isStop = false;
            this.CopyTran.ListItems = new string[0];
            this.CopyTran.Location = new System.Drawing.Point(68, 0);
            this.CopyTran.Name = "CopyTran";
            this.CopyTran.Size = new System.Drawing.Size(68, 35);
            this.CopyTran.TabIndex = 19;
            this.CopyTran.Text = "复制图片";
            this.CopyTran.UseVisualStyleBackColor = true;
            this.CopyTran.Click += new System.EventHandler(this.CopyTran_Click);
            // 
            // BtnOCRMagic
            // 
            this.BtnOCRMagic.AutoSize = true;
            this.BtnOCRMagic.Dock = System.Windows.Forms.DockStyle.Left;
            this.BtnOCRMagic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOCRMagic.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.BtnOCRMagic.IsBorder = false;
            this.BtnOCRMagic.isStop = false;
            this.BtnOCRMagic.ListItems = new string[0];
            this.BtnOCRMagic.Location = new System.Drawing.Point(0, 0);
            this.BtnOCRMagic.Name = "BtnOCRMagic";
            this.BtnOCRMagic.Size = new System.Drawing.Size(68, 35);
            this.BtnOCRMagic.TabIndex = 18;
            this.BtnOCRMagic.Text = "透视矫正";
            this.BtnOCRMagic.UseVisualStyleBackColor = true;
            this.BtnOCRMagic.Click += new System.EventHandler(this.BtnOCRMagic_Click);
            // 
            // OCRTablePanel
            // 
            this.OCRTablePanel.BackColor = System.Drawing.Color.White;
            this.OCRTablePanel.Controls.Add(this.DrawSplitLineY);
            this.OCRTablePanel.Controls.Add(this.DrawSplitLineX);
            this.OCRTablePanel.Controls.Add(this.DrawLineY);
            this.OCRTablePanel.Controls.Add(this.DrawLineX);
            this.OCRTablePanel.Controls.Add(this.DrawLineMove);
            this.OCRTablePanel.Controls.Add(this.BtnDrawTable);
            this.OCRTablePanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.OCRTablePanel.Location = new System.Drawing.Point(439, 283);
            this.OCRTablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.OCRTablePanel.Name = "OCRTablePanel";
            this.OCRTablePanel.Size = new System.Drawing.Size(289, 35);
            this.OCRTablePanel.TabIndex = 17;
            this.OCRTablePanel.Visible = false;
            // 
            // DrawSplitLineY
            // 
            this.DrawSplitLineY.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawSplitLineY.Dock = System.Windows.Forms.DockStyle.Left;
            this.DrawSplitLineY.Image = ((System.Drawing.Image)(resources.GetObject("DrawSplitLineY.Image")));
            this.DrawSplitLineY.Location = new System.Drawing.Point(188, 0);
            this.DrawSplitLineY.Name = "DrawSplitLineY";
            this.DrawSplitLineY.Selected = false;
            this.DrawSplitLineY.Size = new System.Drawing.Size(30, 35);
            this.DrawSplitLineY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawSplitLineY.TabIndex = 27;
            this.DrawSplitLineY.TabStop = false;
            this.DrawSplitLineY.Tag = "打断竖线";
            // 
            // DrawSplitLineX
            // 
            this.DrawSplitLineX.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawSplitLineX.Dock = System.Windows.Forms.DockStyle.Left;
            this.DrawSplitLineX.Image = ((System.Drawing.Image)(resources.GetObject("DrawSplitLineX.Image")));
            this.DrawSplitLineX.Location = new System.Drawing.Point(158, 0);
            this.DrawSplitLineX.Name = "DrawSplitLineX";
            this.DrawSplitLineX.Selected = false;
            this.DrawSplitLineX.Size = new System.Drawing.Size(30, 35);
            this.DrawSplitLineX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawSplitLineX.TabIndex = 26;
            this.DrawSplitLineX.TabStop = false;
            this.DrawSplitLineX.Tag = "打断横线";
            // 
            // DrawLineY
            // 
            this.DrawLineY.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawLineY.Dock = System.Windows.Forms.DockStyle.Left;
            this.DrawLineY.Image = ((System.Drawing.Image)(resources.GetObject("DrawLineY.Image")));
            this.DrawLineY.Location = new System.Drawing.Point(128, 0);
            this.DrawLineY.Name = "DrawLineY";
            this.DrawLineY.Selected = false;
            this.DrawLineY.Size = new System.Drawing.Size(30, 35);
            this.DrawLineY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawLineY.TabIndex = 25;
            this.DrawLineY.TabStop = false;
            this.DrawLineY.Tag = "添加竖线";
            // 
            // DrawLineX
            // 
            this.DrawLineX.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawLineX.Dock = System.Windows.Forms.DockStyle.Left;
            this.DrawLineX.Image = ((System.Drawing.Image)(resources.GetObject("DrawLineX.Image")));
            this.DrawLineX.Location = new System.Drawing.Point(98, 0);
            this.DrawLineX.Name = "DrawLineX";
            this.DrawLineX.Selected = false;
            this.DrawLineX.Size = new System.Drawing.Size(30, 35);
            this.DrawLineX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawLineX.TabIndex = 24;
            this.DrawLineX.TabStop = false;
            this.DrawLineX.Tag = "添加横线";
            // 
            // DrawLineMove
            // 
            this.DrawLineMove.Cursor = System.Windows.Forms.Cursors.Default;
            this.DrawLineMove.Dock = System.Windows.Forms.DockStyle.Left;
            this.DrawLineMove.Image = ((System.Drawing.Image)(resources.GetObject("DrawLineMove.Image")));
            this.DrawLineMove.Location = new System.Drawing.Point(68, 0);
            this.DrawLineMove.Name = "DrawLineMove";
            this.DrawLineMove.Selected = false;
            this.DrawLineMove.Size = new System.Drawing.Size(30, 35);
            this.DrawLineMove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DrawLineMove.TabIndex = 28;
            this.DrawLineMove.TabStop = false;
            this.DrawLineMove.Tag = "移动线条";
            // 
            // BtnDrawTable
            // 
            this.BtnDrawTable.AutoSize = true;
            this.BtnDrawTable.Dock = System.Windows.Forms.DockStyle.Left;
            this.BtnDrawTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnDrawTable.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.BtnDrawTable.IsBorder = false;
            this.BtnDrawTable.isStop = false;
            this.BtnDrawTable.ListItems = null;
            this.BtnDrawTable.Location = new System.Drawing.Point(0, 0);
            this.BtnDrawTable.Name = "BtnDrawTable";
            this.BtnDrawTable.Size = new System.Drawing.Size(68, 35);
            this.BtnDrawTable.TabIndex = 16;
            this.BtnDrawTable.Text = "自动绘制";
            this.BtnDrawTable.UseVisualStyleBackColor = true;
            this.BtnDrawTable.Click += new System.EventHandler(this.BtnDrawTable_Click);
            // 
            // DrawArea
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1407, 440);
            this.ControlBox = false;
            this.Controls.Add(this.OCRTablePanel);
            this.Controls.Add(this.OCRMagicPanel);
            this.Controls.Add(this.OCRExPanel);
            this.Controls.Add(this.OcrBtn);
            this.Controls.Add(this.multiBtn);
            this.Controls.Add(this.ToolsBtn);
            this.Controls.Add(this.toolspanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DrawArea";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "截图";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DrawArea_FormClosing);
            this.Load += new System.EventHandler(this.DrawArea_Load);
            this.Shown += new System.EventHandler(this.DrawArea_Shown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseUp);
            this.toolspanel.ResumeLayout(false);
            this.toolspanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DrawColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawMagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRectangle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawEllipse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawPolygon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRectangleFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawHighlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawMosaic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawGaus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawUndo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRedo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawRecoder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawChanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawOCR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawPaste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawCopyshadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawCopy)).EndInit();
            this.ToolsBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowCross)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownButtonEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RectangleDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EllipseDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArrowBoth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ellipse3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RectangleCus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rectangle7)).EndInit();
            this.multiBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawChanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawOCR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P2_DrawSave)).EndInit();
            this.OcrBtn.ResumeLayout(false);
            this.OCRExPanel.ResumeLayout(false);
            this.OCRExPanel.PerformLayout();
            this.OCRMagicPanel.ResumeLayout(false);
            this.OCRMagicPanel.PerformLayout();
            this.OCRTablePanel.ResumeLayout(false);
            this.OCRTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSplitLineY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawSplitLineX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawLineMove)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
