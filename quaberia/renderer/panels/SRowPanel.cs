/*
 * Lays out the children of an SRowBean as one row of equal-width columns. The row is shifted right
 * by the stored position, which is the negated position of the bean. positionOnX sets each child's
 * x and alignment padding within its column. getPanelForCrossout maps a column index back to a
 * child, using the same offset.
 */
using System;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class SRowPanel : Panel
    {
        private SRowBean sRowBean = null;

        private Contenu contenu = null;

        private int position = 0;

        public SRowPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
        {
            sRowBean = (SRowBean)getBean();
            contenu = getContenu();
            // The negated bean position is used as the number of empty leading columns. A value of
            // zero or less adds no offset in positionOnX.
            position = -sRowBean.getPosition();
        }

        public override void positionChildren()
        {
            RowLinePanel.positionChildrenRowStyle(this, "baseline");
        }

        public override void calculateBaseline()
        {
            // The row's baseline is taken from the first child that has one, converted to row
            // coordinates by adding that child's y.
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                if (child.getBaseline() != RendererManager.NOT_SET_VALUE)
                {
                    contenu.setBaseline(child.getY() + child.getBaseline());
                    break;
                }
            }
        }

        public override void calculateSuperscriptLine()
        {
            // When no baseline was found, the superscript line falls back to the full content
            // height.
            if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setSuperscriptline(contenu.getBaseline());
                return;
            }
            contenu.setSuperscriptline(contenu.getContenuHeight());
        }

        public virtual int positionOnX(int parentY, int actualWidth, int colSpaces, int rowSpaces, String align)
        {
            int x = 0;
            // Leading empty columns are skipped. With position 2, column width 10 and colSpaces 4,
            // the first child starts at x = 28.
            for (int i = 0; i < position; i++)
            {
                x += actualWidth + colSpaces;
            }
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                // The default is centring, and right or null alignment pushes the child to the
                // right edge of its column. For a child 6 wide in a column 10 wide, diffX is 2
                // when centred, 4 on the right and 0 on the left.
                int diffX = (actualWidth - child.getWidth()) / 2;
                if ("right".Equals(align) || align == null)
                {
                    diffX = actualWidth - child.getWidth();
                }
                else if ("left".Equals(align))
                {
                    diffX = 0;
                }
                child.setX(x);
                if (diffX > 0)
                {
                    // The content is shifted by diffX, and the right margin takes the rest, so the
                    // child fills the column. For example, a centred child is shifted by 2 and
                    // gets a right margin of 10 - 6 - 2 = 2.
                    child.getContenu().moveChildrenOnX(diffX);
                    child.setInsideMarginRight(actualWidth - child.getWidth() - diffX);
                    child.calculateWidth();
                }
                x += actualWidth + colSpaces;
            }
            calculateWidth();
            // Returns the y for the next row: this row's top (parentY), plus its height, plus the
            // row spacing.
            return parentY + getHeight() + rowSpaces;
        }

        public virtual int calculateMaxDigitWidth()
        {
            // Returns the width of the widest child, or 0 when there are no children.
            int maxDigitWidth = 0;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                int digitWidth = child.getWidth();
                if (digitWidth > maxDigitWidth)
                {
                    maxDigitWidth = digitWidth;
                }
            }
            return maxDigitWidth;
        }

        public virtual int getDecimapPosition()
        {
            return sRowBean.getDecimalPosition();
        }

        public virtual int getPosition()
        {
            return position;
        }

        public virtual void setPosition(int _position)
        {
            position = _position;
        }

        public virtual Panel getPanelForCrossout(int index)
        {
            // Column indices include the leading offset. With position 2, index 3 selects child 1,
            // and indices before the offset or past the last child give null, as do NonePanel
            // placeholders.
            if (index < getPosition()) return null;
            index -= getPosition();
            if (index > contenu.getPanelChildren().size() - 1) return null;
            Panel panel = (Panel)contenu.getPanelChildren().get(index);
            if (panel is NonePanel) return null;
            return panel;
        }
    }
}
