/*
 * Runs the drawing overlay in edit mode and feeds it drags, clicks and keys through TestSupport.
 * The tests check how the capture rectangle, drawn objects, the text tool and the toolbar respond.
 * Every test starts from the capture that the constructor drags out, at (100,100)-(300,250), with
 * the pointer tool active. Static values on RunCatch and StaticValue outlive each instance, so
 * they are set before the overlay is built and reset in Dispose.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CatchTools;
using Xunit;
using static TestSupport;

/// <summary>
/// The overlay's tools, driven through the overlay's own mouse and key handlers: the capture and
/// pointer rules the drawing rests on, and in-place text editing with its undo.
/// </summary>
[Collection("Settings file")]
public class DrawToolsTests : IDisposable
{
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly DrawArea area;

    public DrawToolsTests()
    {
        RunCatch.R_Status = "";
        StaticValue.current_ToolType = PictureBoxEx.PicType.Catch;
        area = new DrawArea { IsEdit = true, Status = "截图" };
        area.Prepare();
        area.Show();
        // Pumps messages once so the shown overlay has handled its pending messages before the
        // first drag.
        Application.DoEvents();
        // The capture (100,100)-(300,250); the pointer takes over and the toolbar shows.
        Drag(new Point(100, 100), new Point(300, 250));
    }

    public void Dispose()
    {
        area.Close();
        area.Dispose();
        // isCatchScreen is static, so it is put back to false for the next test's overlay.
        StaticValue.isCatchScreen = false;
        settings.Dispose();
    }

    /// <summary>
    /// Binds the shared helpers to this overlay.
    /// </summary>
    private void Drag(Point from, Point to)
    {
        TestSupport.Drag(area, from, to);
    }

    private void Key(Keys keys)
    {
        TestSupport.Key(area, keys);
    }

    [Fact]
    public void Capture_HandleResizes_InsideMoves_ThenADrawingsHandleResizesWithUndo()
    {
        Assert.Equal(new Rectangle(100, 100, 200, 150), StaticValue.Catch_Rectangle);
        Assert.Equal(PictureBoxEx.PicType.Pointer, area.ActiveTool);
        Assert.True(area.toolspanel.Visible);
        // Bottom-right handle of the capture, then a press inside it.
        Drag(new Point(300, 250), new Point(320, 260));
        Drag(new Point(200, 200), new Point(210, 205));
        // Dragging the handle by (20,10) takes 200×150 to 220×160 with the top-left fixed. The
        // inside drag by (10,5) then shifts the capture to (110,105).
        Assert.Equal(new Rectangle(110, 105, 220, 160), StaticValue.Catch_Rectangle);

        // With the rectangle tool chosen, a press inside the capture draws instead of moving it.
        Press(area.DrawRectangle);
        Drag(new Point(150, 150), new Point(200, 200));
        DrawObject rectangle = area.GraphicsList[0];
        // A drag from (150,150) to (200,200) gives a 50×50 rectangle, and the capture keeps its
        // bounds.
        Assert.Equal(new Rectangle(150, 150, 50, 50), rectangle.Rectangle);
        Assert.Equal(new Rectangle(110, 105, 220, 160), StaticValue.Catch_Rectangle);

        // Its bottom-right handle is handed to the pointer, and the tool comes back afterwards.
        Drag(new Point(200, 200), new Point(230, 220));
        // Dragging the handle at (200,200) by (30,20) grows the rectangle to 80×70. The undo
        // returns it to 50×50, and the redo brings back 80×70.
        Assert.Equal(new Rectangle(150, 150, 80, 70), area.GraphicsList[0].Rectangle);
        Assert.Equal(PictureBoxEx.PicType.Rectangle, area.ActiveTool);
        Key(Keys.Control | Keys.Z);
        Assert.Equal(new Rectangle(150, 150, 50, 50), area.GraphicsList[0].Rectangle);
        Key(Keys.Control | Keys.Y);
        Assert.Equal(new Rectangle(150, 150, 80, 70), area.GraphicsList[0].Rectangle);
    }

    [Fact]
    public void Text_TypedInPlace_EndsOnAPress_RaisesValueChanged_Undoes()
    {
        Tool textTool = area.tools[(int)PictureBoxEx.PicType.Text];
        int changed = 0;
        Action<object, EventArgs> count = (s, e) => changed++;
        EventInfo valueChanged = textTool.GetType().GetEvent("ValueChanged");
        // The event is hooked by reflection on the tool's runtime type. The delegate is built from
        // the lambda's target and method so that it matches the event's own handler type.
        valueChanged.AddEventHandler(textTool, Delegate.CreateDelegate(valueChanged.EventHandlerType, count.Target, count.Method));

        Press(area.DrawText);
        // A drag that starts and ends at one point acts as a click.
        Drag(new Point(150, 150), new Point(150, 150));
        TextBox input = area.Controls.OfType<TextBox>().Single();
        input.Text = "a b";
        DrawObject text = area.GraphicsList[0];
        Assert.Equal(PictureBoxEx.PicType.Text, text.NoteType);
        Assert.Equal("a b", text.Text);
        // Typing alone raises nothing; the count only moves once the editing ends.
        Assert.Equal(0, changed);

        // A press elsewhere ends the editing; a text left empty is dropped.
        Drag(new Point(250, 220), new Point(250, 220));
        Drag(new Point(250, 220), new Point(250, 220));
        Drag(new Point(250, 220), new Point(250, 220));
        Assert.Empty(area.Controls.OfType<TextBox>());
        // The three presses raise the event twice, and a single text "a b" is left, so the empty
        // text they open is not kept.
        Assert.Equal(2, changed);
        Assert.Equal(new[] { "a b" }, area.GraphicsList.graphicsList.Where(o => o.NoteType == PictureBoxEx.PicType.Text).Select(o => o.Text));
        Key(Keys.Control | Keys.Z);
        Assert.DoesNotContain(area.GraphicsList.graphicsList, o => o.NoteType == PictureBoxEx.PicType.Text);
    }

    [Fact]
    public void ArrowKeys_MoveTheDrawing_EachMoveUndoesBackToWhereItWas()
    {
        Press(area.DrawRectangle);
        Drag(new Point(150, 150), new Point(200, 200));
        Key(Keys.Right);
        Key(Keys.Down);
        // Each arrow key moves the rectangle 1 pixel, from (150,150) to (151,151). Each undo takes
        // back one key, the Down first.
        Assert.Equal(new Rectangle(151, 151, 50, 50), area.GraphicsList[0].Rectangle);
        Key(Keys.Control | Keys.Z);
        Assert.Equal(new Rectangle(151, 150, 50, 50), area.GraphicsList[0].Rectangle);
        Key(Keys.Control | Keys.Z);
        Assert.Equal(new Rectangle(150, 150, 50, 50), area.GraphicsList[0].Rectangle);
    }

    [Fact]
    public void Capture_AtTheScreenBottom_ToolbarGoesAbove_OcrButtonBesideTheCaptureTop()
    {
        int bottom = SystemInformation.VirtualScreen.Height;
        // The capture's bottom is 250, and this drag moves it down by bottom − 260, so its bottom
        // lands at bottom − 10. On a 1080-high screen it moves 820, to top 920 and bottom 1070.
        Drag(new Point(200, 200), new Point(200, 200 + bottom - 10 - 250));
        Rectangle capture = StaticValue.Catch_Rectangle;
        Assert.Equal(bottom - 10, capture.Bottom);
        // With no room below the capture, the toolbar must end at or above its top, and the OCR
        // button's top is level with that top.
        Assert.True(area.toolspanel.Bottom <= capture.Top, area.toolspanel.Bounds.ToString());
        Assert.Equal(capture.Top, area.OcrBtn.Top);
    }

    [Fact]
    public void Arrow_KeepsItsHeadsWhenItsMoveIsUndone()
    {
        Press(area.DrawArrow);
        Mouse(area, "OnMouseMove", MouseButtons.None, new Point(150, 150));
        Mouse(area, "OnMouseDown", MouseButtons.Left, new Point(150, 150));
        Mouse(area, "OnMouseMove", MouseButtons.Left, new Point(250, 200));
        // The refresh paints the arrow mid-drag, before the release.
        area.Refresh();
        Mouse(area, "OnMouseUp", MouseButtons.Left, new Point(250, 200));
        bool drawn = area.GraphicsList[0].IsArrowBoth;
        Drag(new Point(200, 220), new Point(200, 220));   // a click elsewhere deselects it
        Press(area.ArrowBoth);
        // (200,175) is the midpoint of the arrow from (150,150) to (250,200), so this drag starts
        // on the arrow itself. The drag happens while ArrowBoth is chosen, and undoing it must
        // give back the heads the arrow had when drawn.
        Drag(new Point(200, 175), new Point(200, 190));
        Key(Keys.Control | Keys.Z);
        Assert.Equal(drawn, area.GraphicsList.graphicsList.Single(o => o.NoteType == PictureBoxEx.PicType.Arrow).IsArrowBoth);
    }
}
