/*
 * Space element bean that holds width, height and depth as unparsed strings. It also inherits
 * IndentBean's linebreak and indent attributes, so a space can break a row.
 */
namespace quaberia.common.mathml.beans
{
    public class SpaceBean : IndentBean
    {
        private string width;
        private string height;
        private string depth;

        public SpaceBean(BaseBean parentBox) : base(parentBox) {
        }

        public virtual string getWidth()
        {
            return width;
        }
        public virtual void setWidth(string _width)
        {
            width = _width;
        }

        public virtual string getHeight()
        {
            return this.height;
        }
        public virtual void setHeight(string _height)
        {
            height = _height;
        }

        public virtual string getDepth()
        {
            return depth;
        }
        public virtual void setDepth(string _depth)
        {
            depth = _depth;
        }
        /// <summary>
        /// Copies the three dimension strings directly and leaves all other attributes to
        /// copyAttributes.
        /// </summary>
        public SpaceBean clone()
    {
        SpaceBean copyBox = new SpaceBean(getParentBean());
        copyBox.width = width;
        copyBox.height = height;
        copyBox.depth = depth;
        
        copyAttributes(copyBox);
        return copyBox;
    }
    }
}
