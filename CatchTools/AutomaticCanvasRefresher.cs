/*
 * Records a shape's bounds when created, and on Dispose repaints the union of those bounds and the
 * current ones, so both the old and new areas are redrawn.
 */
using System;
using System.Drawing;

namespace CatchTools
{
    class AutomaticCanvasRefresher : IDisposable
    {
        private readonly DrawArea _canvas;
        private readonly Func<Rectangle> _getBoundsFunc;
        private Rectangle _clipRectangle;

        public AutomaticCanvasRefresher(DrawArea canvas, Func<Rectangle> getBoundsFunc)
        {
            _canvas = canvas;
            _getBoundsFunc = getBoundsFunc;
            _clipRectangle = getBoundsFunc();
        }
        public void Dispose()
        {
            // Moving (0,0,10,10) to (20,0,10,10) invalidates (0,0,30,10).
            _clipRectangle = Rectangle.Union(_getBoundsFunc(), _clipRectangle);
            _canvas.Invalidate(_clipRectangle);
        }
    }
}
