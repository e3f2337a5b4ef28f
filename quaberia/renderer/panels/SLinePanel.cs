/*
 * Lays out and draws one horizontal line across table columns for an SLineBean. The start offset
 * comes from the bean's position attribute or, if that is absent, from a value given to
 * setPosition. drawLine turns column counts, column width and gaps into a LineShape on the panel's
 * content and returns the y of the next row.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.renderer.shapes;
using quaberia.common;
using System.Windows.Forms;

namespace quaberia.renderer.panels
{
    public class SLinePanel :Panel
    {
        private String position;
        private SLineBean sLineBean = null;
        private int newPosition = 0;

        public SLinePanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
        {
            sLineBean = (SLineBean)getBean();
            this.position = sLineBean.getPosition();
        }

        /// <summary>
        /// A position attribute takes priority and is parsed as a length. Without one, the stored
        /// value is returned.
        /// </summary>
        public virtual int getPosition()
        {
            if (position != null)
            {
                return (int)LengthUtil.getLength(position, 0);
            }
            else
            {
                return this.newPosition;
            }
        }

        public virtual void setPosition(int _position)
        {
            this.newPosition = _position;
        }

        public virtual int drawLine(int parentY, int maxNumberOfColumns, int actualWidth, int colSpaces, int rowSpaces)
        {
            if (position != null)
            {
                newPosition = (int)LengthUtil.getLength(position, 0);
            }
            else
            {
                // Without a position attribute, the stored count is measured from the other end:
                // with 5 columns and a stored 1 it becomes 4. The field is overwritten, so
                // getPosition later returns the converted value.
                newPosition = maxNumberOfColumns - newPosition;
            }

            int actualLength = sLineBean.getLength();
            int length = actualLength;
            // A length of 0 makes the line span every column.
            if (actualLength == 0)
            {
                length = maxNumberOfColumns;
            }

            int x = 0;
            // x is the width of the columns left of the line, with one gap between neighbours.
            // With 5 columns, a length of 2 and a newPosition of 1, the loop runs twice, so x =
            // 2*actualWidth + colSpaces. A zero or negative count leaves x at 0.
            for (int i = 0; i < maxNumberOfColumns - length - newPosition; i++)
            {
                if (i > 0)
                {
                    x += colSpaces;
                }
                x += actualWidth;
            }

            int lineLength = 0;

            for (int i = 0; i < length; i++)
            {
                if (i > 0)
                {
                    lineLength += colSpaces;
                }
                lineLength += actualWidth;
            }

            int mslinethickness = (int)LengthUtil.getLineThickness(sLineBean.getMslinethickness(), sLineBean.getStyle().getMathsize());
            // A thickness below 1 is raised to 1, so the line is always at least one unit thick.
            if (mslinethickness < 1)
            {
                mslinethickness = 1;
            }
            
            LineShape lineShape = new LineShape();
            lineShape.setAntialias(false);
            lineShape.setLinethickness(mslinethickness);
            lineShape.setBorderColor(DictionaryColors.getColor(sLineBean.getStyle().getColor(), 0));

            lineShape.setX(x);
            // The line is centred at half its thickness, so the stroke stays inside the shape's
            // height.
            lineShape.setY(mslinethickness/2);
            lineShape.setEndX(x + lineLength);
            lineShape.setEndY(mslinethickness/2);

            lineShape.setWidth(lineLength);
            lineShape.setHeight(mslinethickness);
            this.getContenu().getShapeList().Add(lineShape);
            setInsideMarginBottom(mslinethickness / 2);
            calculateHeight();
            calculateWidth();
            // The next row starts below this line's height plus the row gap.
            return parentY + getHeight() + rowSpaces;
        }
    }
}
