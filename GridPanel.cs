using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The main window's grid of panes; BorderColor is the colour its cell borders are drawn in
/// (by the owner's CellPaint).
/// </summary>
public class GridPanel : TableLayoutPanel {
    public GridPanel() {
        DoubleBuffered = true;
    }

    public Color BorderColor { get; private set; } = Color.Black;

    public void SetBorderColor(Color color) {
        BorderColor = color;
        Invalidate();
    }
}

/// <summary>A bar (cell) of GridPanel holding its buttons.</summary>
public class GridCellPanel : Panel {
    public GridCellPanel() {
        DoubleBuffered = true;
    }
}
