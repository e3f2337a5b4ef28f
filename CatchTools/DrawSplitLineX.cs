/*
 * A horizontal dashed cut line: it passes true as the horizontal flag to DrawSplitLine, which
 * keeps the dragged end on its axis, and it reports SplitLineX as its tool type.
 */
namespace CatchTools
{
    /// <summary>
    /// 打断横线: the horizontal cut line of ToolSplitLineX.
    /// </summary>
    internal class DrawSplitLineX : DrawSplitLine
    {
        /// <summary>
        /// The default (0,0)-(1,0) is a one-pixel horizontal segment and the blank object that
        /// Clone hands to CloneInto.
        /// </summary>
        public DrawSplitLineX()
            : this(0, 0, 1, 0)
        {
        }

        public DrawSplitLineX(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2, true)
        {
        }

        public override DrawObject Clone()
        {
            return CloneInto(new DrawSplitLineX());
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.SplitLineX; }
        }
    }
}
