using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Key dialog with two inputs (bgc in row bgg, bgi in row bgh) and the save button bge. The
/// opener sets the captions bgd and bgj, and bga and bfz, the provider's and the section's page.
/// </summary>
public class ResultForm : FormBase
{
	public string bga;
	public string bfz;
	public Panel bgg;
	public Panel bgh;
	public Label bgd;
	public Label bgj;
	public TextBox bgc;
	public TextBox bgi;
	public Button bge;

	public ResultForm()
	{
		this.bgd = new Label();
		this.bgc = new TextBox();
		this.bgj = new Label();
		this.bgi = new TextBox();
		this.bgg = Row(this.bgd, this.bgc, 12, 356);
		this.bgh = Row(this.bgj, this.bgi, 52, 356);
		this.bge = new Button();
		this.bge.SetBounds(288, 96, 80, 28);
		this.bge.Text = "保存";
		this.ClientSize = new Size(380, 140);
		this.Controls.Add(this.bgg);
		this.Controls.Add(this.bgh);
		this.Controls.Add(this.bge);
		this.AcceptButton = this.bge;
	}

	protected override void OnLoad(EventArgs e)
	{
		this.Controls.Add(Link(this.bga, 92));
		this.Controls.Add(Link(this.bfz, 112));
		base.OnLoad(e);
	}
}
