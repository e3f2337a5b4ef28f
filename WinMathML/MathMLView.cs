/*
 * Shows rendered MathML in a Windows Forms control. Assigning Contents runs the markup through a
 * MathMLFormula into a canvas, and each paint turns that canvas into a bitmap drawn at the
 * top-left corner. A static helper renders markup straight to a bitmap without a control. Two
 * static setters pass font and glyph folder paths to the process-wide ApplicationConfiguration,
 * which every instance shares.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using quaberia.implspec;
using quaberia.components;
using quaberia;

namespace WinMathML {
	public class MathMLView : System.Windows.Forms.UserControl	 {
		/// <summary>
		/// Assigned only in the constructor after the design-mode check, so it stays null when that
		/// check returns early.
		/// </summary>
		readonly MathMLFormula formula;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private string contents;
		/// <summary>
		/// Null until Contents is first set, and OnPaint draws nothing while it is null.
		/// </summary>
		private QuabeRiaCanvas mathCanvas;


		public MathMLView()	 {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			if (DesignMode)
				return;

            ApplicationConfiguration.setWebApp(false);
			formula = new MathMLFormula();
		}

		public string Contents {
			get {
				return contents;
			}
			set {
				contents = value;
				BuildCanvas();
				Invalidate();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )	 {
			if( disposing )	 {
				if(components != null)	 {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// MathMLView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MathMLView";
            this.Load += new System.EventHandler(this.MathMLView_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public static Bitmap generateBitmap(string mathml){
			MathMLFormula formula = new MathMLFormula();
			// Each call makes its own formula, so this needs no control instance.
			QuabeRiaCanvas mathCanvas = formula.drawFormula(mathml);
			return mathCanvas.drawImage();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if (DesignMode || mathCanvas == null) return;

			Bitmap bmp = mathCanvas.drawImage();

			// The control resizes itself to the rendered bitmap on every paint, so its size
			// follows the formula.
			Width = bmp.Width;
			Height = bmp.Height;
			e.Graphics.DrawImage(bmp, 0, 0);
			// The bitmap is rebuilt on each paint and released right after drawing, so no image is
			// kept between paints.
			bmp.Dispose();
		}

		void BuildCanvas() {
			if (DesignMode) return;

			mathCanvas = formula.drawFormula(contents);
		}

        private void MathMLView_Load(object sender, EventArgs e)
        {

        }

        public static void setFolderUrlForFonts(String path)
        {
            ApplicationConfiguration.setFolderUrlForFonts(path);
        }
        public static void setFolderUrlForGlyphs(String path)
        {
            ApplicationConfiguration.setFolderUrlForGlyphs(path);
        }


           
	}
}
