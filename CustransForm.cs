using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Custom translation dialog: the target-language codes (日语, 法语, 德语, 俄语, 韩语, 英语, 中文),
/// the request json and url, and the save button.
/// </summary>
public class CustransForm : FormBase
{
	public TextBox japaneseBox = new TextBox();
	public TextBox frenchBox = new TextBox();
	public TextBox germanBox = new TextBox();
	public TextBox russianBox = new TextBox();
	public TextBox koreanBox = new TextBox();
	public TextBox englishBox = new TextBox();
	public TextBox chineseBox = new TextBox();
	public TextBox jsonBox = new TextBox();
	public TextBox urlBox = new TextBox();
	public Button saveButton = new Button();

	public CustransForm()
	{
		this.Text = "自定义翻译";
		string[] captions = { "日语", "法语", "德语", "俄语", "韩语", "英语", "中文", "json", "url" };
		TextBox[] inputs = { this.japaneseBox, this.frenchBox, this.germanBox, this.russianBox, this.koreanBox, this.englishBox, this.chineseBox, this.jsonBox, this.urlBox };
		for (int i = 0; i < inputs.Length; i++)
		{
			this.Controls.Add(Row(new Label { Text = captions[i] }, inputs[i], 12 + i * 32, 356));
		}
		this.saveButton.SetBounds(288, 308, 80, 28);
		this.saveButton.Text = "保存";
		this.Controls.Add(this.saveButton);
		this.AcceptButton = this.saveButton;
		this.ClientSize = new Size(380, 348);
	}
}
