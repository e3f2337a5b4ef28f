using System.Drawing;
using System.Windows.Forms;

partial class ApiKeyPanel
{
	private System.ComponentModel.IContainer components = null;
	// One row per section: engine box and key button (the key button's text is the gate).
	private ComboBox ImageEngineBox;
	private ComboBox ColumnEngineBox;
	private ComboBox TableEngineBox;
	private ComboBox MathEngineBox;
	private ComboBox TranslateEngineBox;
	private Button dnw;
	private Button dtd;
	private Button dnv;
	private Button dnu;
	private Button dnt;
	// The mode box and the four option boxes.
	private ComboBox ModeBox;
	private ComboBox OptionBox1;
	private ComboBox OptionBox2;
	private ComboBox OptionBox3;
	private ComboBox OptionBox4;

	public ApiKeyPanel()
	{
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.ImageEngineBox = Engines(2025569510, 2025569457, 2025569427, 2025569496, 2025569336, 2025569481, 2025569321, 2025569525, 2025569304);
		this.ColumnEngineBox = Engines(2025569510, 2025569481, 2025569496, 2025569525);
		this.TableEngineBox = Engines(2025569370, 2025570221, 2025569355, 2025570236, 2025570206);
		this.MathEngineBox = Engines(2025570287, 2025570242, 2025570257, 2025570099);
		this.TranslateEngineBox = Engines(2025566396, 2025566381, 2025566366, 2025566448, 2025566351, 2025566433);
		this.dnw = KeyButton(this.ImageKeyButton_Click);
		this.dtd = KeyButton(this.ColumnKeyButton_Click);
		this.dnv = KeyButton(this.TableKeyButton_Click);
		this.dnu = KeyButton(this.MathKeyButton_Click);
		this.dnt = KeyButton(this.TranslateKeyButton_Click);
		string[] sections = { "文字识别", "分栏识别", "表格识别", "公式识别", "翻译" };
		ComboBox[] engines = { this.ImageEngineBox, this.ColumnEngineBox, this.TableEngineBox, this.MathEngineBox, this.TranslateEngineBox };
		Button[] keys = { this.dnw, this.dtd, this.dnv, this.dnu, this.dnt };
		for (int i = 0; i < sections.Length; i++)
		{
			Label caption = new Label();
			caption.SetBounds(12, 16 + i * 36, 84, 20);
			caption.Text = sections[i];
			engines[i].SetBounds(100, 12 + i * 36, 220, 24);
			keys[i].SetBounds(330, 11 + i * 36, 118, 26);
			this.Controls.Add(caption);
			this.Controls.Add(engines[i]);
			this.Controls.Add(keys[i]);
		}
		this.ModeBox = Choices(this.ModeBox_Changed, 2025576727, 2025576730, 2025576717);
		this.OptionBox1 = Choices(this.OptionBox1_Changed, 2025567251, 2025567256, 2025567245, 2025567346, 2025567335, 2025567340);
		this.OptionBox2 = Choices(this.OptionBox2_Changed, 2025567425, 2025567286, 2025567291, 2025567264, 2025555749);
		this.OptionBox3 = Choices(this.OptionBox3_Changed, 2025561133, 2025567313);
		this.OptionBox4 = Choices(this.OptionBox4_Changed, 2025567302, 2025567305, 2025568188, 2025568173);
		ComboBox[] options = { this.ModeBox, this.OptionBox1, this.OptionBox2, this.OptionBox3, this.OptionBox4 };
		for (int i = 0; i < options.Length; i++)
		{
			options[i].SetBounds(12 + i * 88, 200, 82, 24);
			this.Controls.Add(options[i]);
		}
		this.ClientSize = new Size(460, 240);
		this.Name = "ApiKeyPanel";
		this.Text = "API Key";
	}

	private static ComboBox Engines(params int[] ids)
	{
		ComboBox box = new ComboBox();
		box.DropDownStyle = ComboBoxStyle.DropDownList;
		foreach (int id in ids)
		{
			box.Items.Add(StringResources.agz(id));
		}
		box.SelectedIndex = 0;
		return box;
	}

	private static Button KeyButton(System.EventHandler click)
	{
		Button button = new Button();
		button.Text = StringResources.agz(2025571195);
		button.Click += click;
		return button;
	}

	private static ComboBox Choices(System.EventHandler changed, params int[] ids)
	{
		ComboBox box = Engines(ids);
		box.SelectedIndex = -1;
		box.SelectedIndexChanged += changed;
		return box;
	}
}
