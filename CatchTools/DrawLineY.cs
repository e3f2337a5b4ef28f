namespace CatchTools
{
    /// <summary>
    /// 竖线: a vertical ruling of the table tool (start on top after Normalize).
    /// </summary>
    internal class DrawLineY : DrawRuling
    {
        public DrawLineY()
            : this(0, 0, 0, 1)
        {
        }

        public DrawLineY(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2, false)
        {
        }

        public override DrawObject Clone()
        {
            return CloneInto(new DrawLineY());
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.LineY; }
        }
    }
}
