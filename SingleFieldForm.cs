using System.Drawing;
using System.Windows.Forms;

/// <summary>Custom-script dialog: the script atx and the save button aua.</summary>
public class SingleFieldForm : FormBase
{
	public TextBox atx = new TextBox();
	public Button aua = new Button();

	public SingleFieldForm()
	{
		this.atx.Multiline = true;
		this.atx.ScrollBars = ScrollBars.Both;
		this.atx.WordWrap = false;
		this.atx.AcceptsReturn = true;
		this.atx.AcceptsTab = true;
		this.atx.SetBounds(12, 12, 456, 260);
		this.aua.SetBounds(388, 282, 80, 28);
		this.aua.Text = "保存";
		this.Controls.Add(this.atx);
		this.Controls.Add(this.aua);
		this.ClientSize = new Size(480, 322);
	}
}
