using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Key dialog with four inputs (appIdBox, secretIdBox, secretKeyBox, userIdBox) and the save
/// button. The opener sets providerUrl and sectionUrl, the provider's and the section's page.
/// </summary>
public class ResultTextForm : FormBase
{
	public string providerUrl;
	public string sectionUrl;
	public TextBox appIdBox = new TextBox();
	public TextBox secretIdBox = new TextBox();
	public TextBox secretKeyBox = new TextBox();
	public TextBox userIdBox = new TextBox();
	public Button saveButton = new Button();

	public ResultTextForm()
	{
		this.Controls.Add(Row(new Label { Text = "AppId" }, this.appIdBox, 12, 356));
		this.Controls.Add(Row(new Label { Text = "SecretId" }, this.secretIdBox, 44, 356));
		this.Controls.Add(Row(new Label { Text = "SecretKey" }, this.secretKeyBox, 76, 356));
		this.Controls.Add(Row(new Label { Text = "UserId" }, this.userIdBox, 108, 356));
		this.saveButton.SetBounds(288, 148, 80, 28);
		this.saveButton.Text = "保存";
		this.Controls.Add(this.saveButton);
		this.AcceptButton = this.saveButton;
		this.ClientSize = new Size(380, 190);
	}

	protected override void OnLoad(EventArgs e)
	{
		this.Controls.Add(Link(this.providerUrl, 144));
		this.Controls.Add(Link(this.sectionUrl, 164));
		base.OnLoad(e);
	}
}
