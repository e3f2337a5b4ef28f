/*
 * Maps the short names used by the overlay onto the stock Windows Forms cursors, so callers pick
 * cursors by direction.
 */
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Cursors of the overlay, its handles and the drag marker.
    /// </summary>
    public static class CursorEx
    {
        public static Cursor Arrow { get { return Cursors.Arrow; } }
        public static Cursor Cross { get { return Cursors.Cross; } }
        /// <summary>
        /// EW is the horizontal resize cursor, SizeWE.
        /// </summary>
        public static Cursor EW { get { return Cursors.SizeWE; } }
        /// <summary>
        /// Move uses the four-way SizeAll cursor.
        /// </summary>
        public static Cursor Move { get { return Cursors.SizeAll; } }
        public static Cursor NESW { get { return Cursors.SizeNESW; } }
        public static Cursor NS { get { return Cursors.SizeNS; } }
        public static Cursor NWSE { get { return Cursors.SizeNWSE; } }
    }
}
