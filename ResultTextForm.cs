using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Key dialog with four inputs (appid cgt, secretId cha, secretKey chc, userid chf) and the save
/// button cgv. The opener sets cgq and cgr, the provider's and the section's page.
/// </summary>
public class ResultTextForm : FormBase
{
	public string cgq;
	public string cgr;
	public TextBox cgt = new TextBox();
	public TextBox cha = new TextBox();
	public TextBox chc = new TextBox();
	public TextBox chf = new TextBox();
	public Button cgv = new Button();

	public ResultTextForm()
	{
		this.Controls.Add(Row(new Label { Text = "AppId" }, this.cgt, 12, 356));
		this.Controls.Add(Row(new Label { Text = "SecretId" }, this.cha, 44, 356));
		this.Controls.Add(Row(new Label { Text = "SecretKey" }, this.chc, 76, 356));
		this.Controls.Add(Row(new Label { Text = "UserId" }, this.chf, 108, 356));
		this.cgv.SetBounds(288, 148, 80, 28);
		this.cgv.Text = "保存";
		this.Controls.Add(this.cgv);
		this.AcceptButton = this.cgv;
		this.ClientSize = new Size(380, 190);
	}

	protected override void OnLoad(EventArgs e)
	{
		this.Controls.Add(Link(this.cgq, 144));
		this.Controls.Add(Link(this.cgr, 164));
		base.OnLoad(e);
	}
}
