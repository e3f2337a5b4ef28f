namespace CatchTools
{
    /// <summary>
    /// 透视矫正: the perspective frame (StaticValue.drawMagic) is created by DrawArea.runMagic;
    /// this tool only lets the pointer drag its corners, as ToolLineMove does for the rulings.
    /// </summary>
    class ToolMagic : ToolLineMove
    {
        public ToolMagic()
        {
        }
    }
}
