/*
 * A vertical dashed cut line: it passes false as the horizontal flag to DrawSplitLine, which keeps
 * the dragged end on its axis, and it reports SplitLineY as its tool type.
 */
namespace CatchTools
{
    /// <summary>
    /// 打断竖线: the vertical cut line of ToolSplitLineY.
    /// </summary>
    internal class DrawSplitLineY : DrawSplitLine
    {
        /// <summary>
        /// The default (0,0)-(0,1) is a one-pixel vertical segment and the blank object that Clone
        /// hands to CloneInto.
        /// </summary>
        public DrawSplitLineY()
            : this(0, 0, 0, 1)
        {
        }

        public DrawSplitLineY(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2, false)
        {
        }

        public override DrawObject Clone()
        {
            return CloneInto(new DrawSplitLineY());
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.SplitLineY; }
        }
    }
}
