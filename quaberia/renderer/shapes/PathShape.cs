/*
 * Records a coloured path as an ordered list of actions named "Move", "Line" and "Quad", appended
 * by moveTo, lineTo and curveTo. The move methods shift the base shape and also every stored
 * coordinate, so the path moves with it.
 */
using quaberia.common.util;
using java.util;

namespace quaberia.renderer.shapes
{
    public class PathShape : QuabeRiaShape
    {
        private ColorInfo color;
        /// <summary>
        /// The list keeps the order of the calls, and getActions returns this same list, not a
        /// copy.
        /// </summary>
        private List actions = new ArrayList();

        public PathShape(ColorInfo _color)
        {
            color = _color;
        }

        public virtual void moveTo(double x, double y)
        {
            PathAction a = new PathAction("Move");
            a.setX(x);
            a.setY(y);
            actions.add(a);
        }

        public virtual void curveTo(double x, double y, double x1, double y1)
        {
            // A "Quad" action stores both the (x, y) and the (x1, y1) pair given by the caller.
            PathAction a = new PathAction("Quad");
            a.setX(x);
            a.setY(y);
            a.setX1(x1);
            a.setY1(y1);
            actions.add(a);
        }

        public virtual void lineTo(double x, double y)
        {
            PathAction a = new PathAction("Line");
            a.setX(x);
            a.setY(y);
            actions.add(a);
        }

        public virtual ColorInfo getColor()
        {
            return color;
        }

        public virtual void setColor(ColorInfo _color)
        {
            color = _color;
        }

        public virtual List getActions()
        {
            return actions;
        }

        public override void moveAllOnX(int diff)
        {
            base.moveAllOnX(diff);
            // Both X and X1 are shifted for every action, whatever its type, so each stored point
            // stays consistent after the move.
            for (int i = 0; i < actions.size(); i++)
            {
                PathAction a = (PathAction)actions.get(i);
                a.setX(a.getX() + diff);
                a.setX1(a.getX1() + diff);
            }
        }

        public override void moveAllOnY(int diff)
        {
            base.moveAllOnY(diff);
            for (int i = 0; i < actions.size(); i++)
            {
                PathAction a = (PathAction)actions.get(i);
                a.setY(a.getY() + diff);
                a.setY1(a.getY1() + diff);
            }
        }
    }
}
