namespace CatchTools
{
    partial class DskinPasteFm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(234, 159);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.EnableAnimation = false;
            this.MoveMode = DSkin.Forms.MoveModes.None;
            this.Name = "DskinPaste";
            this.ShadowColor = System.Drawing.Color.Silver;
            this.ShadowWidth = 3;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
