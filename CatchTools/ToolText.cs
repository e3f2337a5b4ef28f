using System;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 文字工具 (tools[7]): a click inside the capture starts a new text where it is typed in
    /// place; a double-click on a text edits it. The keys go to a text box out of sight and the
    /// DrawText shows them at once. A press elsewhere or Esc ends the editing; ValueChanged is then
    /// raised (the GIF editor saves its watermarks on it).
    /// </summary>
    internal class ToolText : ToolObject
    {
        public delegate void ValueChangeHandler(object sender, EventArgs e);
        public event ValueChangeHandler ValueChanged;

        /// <summary>
        /// Typing box whose keys are not previewed by the overlay, so Space, Enter, Delete and the
        /// arrows edit the text instead of acting as the overlay's keys.
        /// </summary>
        private class TextInput : TextBox
        {
            protected override bool ProcessKeyMessage(ref Message m)
            {
                return ProcessKeyEventArgs(ref m);
            }
        }

        private DrawArea editArea;
        private DrawText drawText;
        private TextInput textInput;
        private bool isNew;
        private string oldText;
        private CommandChangeState commandChangeState;

        public ToolText()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // A press while editing only ends the editing.
            if (textInput != null)
            {
                EndEdit();
                return;
            }
            if (drawArea.Cursor != CursorEx.Cross)
            {
                PassToPointer(drawArea, e);
                return;
            }
            DrawText text = new DrawText(e.X, e.Y, 1, 1);
            AddNewObject(drawArea, text);
            drawArea.Capture = false;
            BeginEdit(drawArea, text, true);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // The press may have taken the focus from the typing box.
            if (textInput != null)
            {
                textInput.Focus();
            }
        }

        public override void MouseDoubleClick(DrawArea drawArea, MouseEventArgs e)
        {
            DrawText text = FindText(drawArea, e.Location);
            if (text != null)
            {
                EditText(drawArea, text);
            }
        }

        /// <summary>
        /// The topmost text under the point, or null.
        /// </summary>
        public static DrawText FindText(DrawArea drawArea, Point point)
        {
            for (int i = 0; i < drawArea.GraphicsList.Count; i++)
            {
                if (drawArea.GraphicsList[i] is DrawText text && text.PointInObject(point))
                {
                    return text;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts editing an existing text.
        /// </summary>
        public void EditText(DrawArea drawArea, DrawText text)
        {
            EndEdit();
            drawArea.GraphicsList.UnselectAll();
            text.Selected = true;
            BeginEdit(drawArea, text, false);
        }

        private void BeginEdit(DrawArea drawArea, DrawText text, bool isNewText)
        {
            editArea = drawArea;
            drawText = text;
            isNew = isNewText;
            oldText = text.Text ?? "";
            // The state before the edit, for undo (the text is the selection).
            commandChangeState = isNew ? null : new CommandChangeState(drawArea.GraphicsList);
            StaticValue.isShowText = true;
            StaticValue.current_text = oldText;

            textInput = new TextInput();
            textInput.Multiline = true;
            textInput.BorderStyle = BorderStyle.None;
            // Out of sight: the DrawText shows what is typed. (A box of one pixel makes the text
            // box of Mono scroll its caret for ever.)
            textInput.WordWrap = false;
            textInput.Location = new Point(-10000, -10000);
            textInput.Size = new Size(400, 200);
            textInput.Text = oldText;
            textInput.TextChanged += (s, a) =>
            {
                if (drawText == null || textInput == null)
                {
                    return;
                }
                drawText.Text = textInput.Text;
                StaticValue.current_text = textInput.Text;
                editArea.Refresh();
            };
            textInput.KeyDown += (s, a) =>
            {
                if (a.KeyCode == Keys.Escape)
                {
                    a.Handled = true;
                    EndEdit();
                }
            };
            drawArea.Controls.Add(textInput);
            textInput.SelectionStart = textInput.Text.Length;
            textInput.Focus();
            drawArea.Refresh();
        }

        /// <summary>
        /// Ends the editing, if any: an empty text is removed, a new one enters the history, an
        /// edited one records its change; then ValueChanged is raised.
        /// </summary>
        public void EndEdit()
        {
            if (textInput == null)
            {
                return;
            }
            DrawArea drawArea = editArea;
            TextInput input = textInput;
            DrawText text = drawText;
            textInput = null;
            drawText = null;
            StaticValue.isShowText = false;
            drawArea.ActiveControl = null;
            drawArea.Controls.Remove(input);
            input.Dispose();
            // The overlay's keys (undo, copy, …) work again.
            drawArea.Focus();

            GraphicsList list = drawArea.GraphicsList;
            if (string.IsNullOrWhiteSpace(text.Text))
            {
                int index = list.graphicsList.IndexOf(text);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                }
            }
            else if (isNew)
            {
                CommandAdd command = new CommandAdd(text);
                // Redo brings back the text as it ends up, not the empty one of the first click.
                command.ChangeText(text, list);
                drawArea.AddCommandToHistory(command);
            }
            else if (text.Text != oldText && commandChangeState != null)
            {
                commandChangeState.NewState(list);
                drawArea.AddCommandToHistory(commandChangeState);
            }
            commandChangeState = null;
            drawArea.Refresh();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
