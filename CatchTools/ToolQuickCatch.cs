namespace CatchTools
{
    /// <summary>
    /// 快截: the capture tool that ends the overlay as soon as the rectangle is drawn.
    /// </summary>
    internal class ToolQuickCatch : ToolCatch
    {
        public ToolQuickCatch()
        {
        }

        protected override void Finish(DrawArea drawArea)
        {
            drawArea.Closing();
        }
    }
}
