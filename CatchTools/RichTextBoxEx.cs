using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Text area of the paste note (FmPasteString); the plain RichTextBox behaviour is all the note
    /// uses.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
    }
}
