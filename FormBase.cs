using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Base of the key panel and its key dialogs: a fixed-size tool window. Row lays out one caption
/// with its input box on a panel, as the dialogs show their fields.
/// </summary>
public class FormBase : Form
{
	public FormBase()
	{
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.CenterScreen;
	}

	protected static Panel Row(Label caption, TextBox input, int top, int width)
	{
		Panel row = new Panel();
		row.SetBounds(12, top, width, 26);
		caption.SetBounds(0, 4, 84, 20);
		input.SetBounds(88, 1, width - 88, 24);
		row.Controls.Add(caption);
		row.Controls.Add(input);
		return row;
	}

	protected static LinkLabel Link(string url, int top)
	{
		// The link shows the address the caller gave and opens it.
		LinkLabel link = new LinkLabel();
		link.AutoSize = true;
		link.Location = new Point(12, top);
		link.Text = url;
		link.LinkClicked += (s, e) =>
		{
			try { System.Diagnostics.Process.Start(url); }
			catch (System.Exception) { }
		};
		return link;
	}
}
