namespace CatchTools
{
    /// <summary>
    /// 横线: a horizontal ruling of the table tool (start on the left after Normalize).
    /// </summary>
    internal class DrawLineX : DrawRuling
    {
        public DrawLineX()
            : this(0, 0, 1, 0)
        {
        }

        public DrawLineX(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2, true)
        {
        }

        public override DrawObject Clone()
        {
            return CloneInto(new DrawLineX());
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.LineX; }
        }
    }
}
