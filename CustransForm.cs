using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Custom translation dialog: the target-language codes (axa 日语, awk 法语, awm 德语, awo 俄语,
/// awg 韩语, awi 英语, awe 中文), the request json awu and url awc, and the save button awq.
/// </summary>
public class CustransForm : FormBase
{
	public TextBox axa = new TextBox();
	public TextBox awk = new TextBox();
	public TextBox awm = new TextBox();
	public TextBox awo = new TextBox();
	public TextBox awg = new TextBox();
	public TextBox awi = new TextBox();
	public TextBox awe = new TextBox();
	public TextBox awu = new TextBox();
	public TextBox awc = new TextBox();
	public Button awq = new Button();

	public CustransForm()
	{
		this.Text = "自定义翻译";
		string[] captions = { "日语", "法语", "德语", "俄语", "韩语", "英语", "中文", "json", "url" };
		TextBox[] inputs = { this.axa, this.awk, this.awm, this.awo, this.awg, this.awi, this.awe, this.awu, this.awc };
		for (int i = 0; i < inputs.Length; i++)
		{
			this.Controls.Add(Row(new Label { Text = captions[i] }, inputs[i], 12 + i * 32, 356));
		}
		this.awq.SetBounds(288, 308, 80, 28);
		this.awq.Text = "保存";
		this.Controls.Add(this.awq);
		this.AcceptButton = this.awq;
		this.ClientSize = new Size(380, 348);
	}
}
