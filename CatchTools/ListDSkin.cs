/*
 * Plain data types: ListData describes one text item's rectangle, margin, text, outline flag,
 * color, font size and font style string, and Root wraps a list of them.
 */
using System.Drawing;

namespace CatchTools
{
    public class ListData
    {
        public Rectangle Rectangle { get; set; }
        public Point Margin { get; set; }
        public string Text { get; set; }
        public bool IsOutline { get; set; }
        public Color Color { get; set; }
        public float FontSize { get; set; }
        public string Fontstyle { get; set; }
    }
    public class Root
    {
        public System.Collections.Generic.List<ListData> listData { get; set; }
    }
}
