/*
 * Repaints a canvas region after a change: bounds are captured at construction, and Dispose
 * refreshes their union with the bounds current at that moment.
 */
using System;
using System.Drawing;

namespace CatchTools
{
    class AutomaticCanvasRefresherMagic : IDisposable
    {
        private readonly OCRTransformation cTransformation;
        private readonly Func<Rectangle> _getBoundsFunc;
        private Rectangle _clipRectangle;

        public AutomaticCanvasRefresherMagic(OCRTransformation canvas, Func<Rectangle> getBoundsFunc)
        {
            cTransformation = canvas;
            _getBoundsFunc = getBoundsFunc;
            _clipRectangle = getBoundsFunc();
        }
        public void Dispose()
        {
            // The union covers both the old and new areas, e.g. start (0,0,10,10) and end
            // (20,0,10,10) refresh (0,0,30,10).
            _clipRectangle = Rectangle.Union(_getBoundsFunc(), _clipRectangle);
            cTransformation.RefreshCanvas(_clipRectangle);
        }
    }
}
