using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Key dialog with two inputs (firstBox in row firstRow, secondBox in row secondRow) and the save
/// button. The opener sets the captions firstCaption and secondCaption, and providerUrl and
/// sectionUrl, the provider's and the section's page.
/// </summary>
public class ResultForm : FormBase
{
	public string providerUrl;
	public string sectionUrl;
	public Panel firstRow;
	public Panel secondRow;
	public Label firstCaption;
	public Label secondCaption;
	public TextBox firstBox;
	public TextBox secondBox;
	public Button saveButton;

	public ResultForm()
	{
		this.firstCaption = new Label();
		this.firstBox = new TextBox();
		this.secondCaption = new Label();
		this.secondBox = new TextBox();
		this.firstRow = Row(this.firstCaption, this.firstBox, 12, 356);
		this.secondRow = Row(this.secondCaption, this.secondBox, 52, 356);
		this.saveButton = new Button();
		this.saveButton.SetBounds(288, 96, 80, 28);
		this.saveButton.Text = "保存";
		this.ClientSize = new Size(380, 140);
		this.Controls.Add(this.firstRow);
		this.Controls.Add(this.secondRow);
		this.Controls.Add(this.saveButton);
		this.AcceptButton = this.saveButton;
	}

	protected override void OnLoad(EventArgs e)
	{
		this.Controls.Add(Link(this.providerUrl, 92));
		this.Controls.Add(Link(this.sectionUrl, 112));
		base.OnLoad(e);
	}
}
