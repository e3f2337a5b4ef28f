/*
 * Lays out a fixed dialog with one large script box and a save button; the opener reads the box
 * and handles the click.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>Custom-script dialog: the script box and the save button.</summary>
public class SingleFieldForm : FormBase
{
	public TextBox scriptBox = new TextBox();
	public Button saveButton = new Button();

	public SingleFieldForm()
	{
		// Enter and Tab go into the script instead of pressing a button or moving focus, and lines
		// are not wrapped.
		this.scriptBox.Multiline = true;
		this.scriptBox.ScrollBars = ScrollBars.Both;
		this.scriptBox.WordWrap = false;
		this.scriptBox.AcceptsReturn = true;
		this.scriptBox.AcceptsTab = true;
		this.scriptBox.SetBounds(12, 12, 456, 260);
		this.saveButton.SetBounds(388, 282, 80, 28);
		this.saveButton.Text = "保存";
		this.Controls.Add(this.scriptBox);
		this.Controls.Add(this.saveButton);
		this.ClientSize = new Size(480, 322);
	}
}
