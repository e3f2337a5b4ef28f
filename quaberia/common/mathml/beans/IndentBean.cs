/*
 * Holds the raw linebreak and indentation attribute strings of a MathML token as plain get/set
 * pairs, with no parsing or validation. The only rewrite is in setLinebreak, which folds
 * indentingnewline into newline. RowBean.addChild reads these values when a child with a linebreak
 * arrives. It splits the row into RowLineBeans and copies indentalign, indentshift and
 * indenttarget onto the new line. The first and last variants are stored on the row and later
 * pushed to its first and last lines.
 */
using System;

namespace quaberia.common.mathml.beans
{
    public class IndentBean : TokenBean
    {
        private string linebreak;   //auto, newline, indentingnewline, nobreak, goodbreak, badbreak
        private string lineleading;
        private string linebreakstyle; //after, before, duplicate
        private string indentalign; //left, right, center, id
        private string indentshift;
        /// <summary>
        /// RowBean uses this one value as the target for both the first and the last line, because
        /// this class has no separate first or last target field.
        /// </summary>
        private string indenttarget;  //id
        private string indentalignfirst; //left, right, center, id
        private string indentshiftfirst;
        private string indentalignlast; //left, right, center, id
        private string indentshiftlast;

        public IndentBean(BaseBean parentBox) : base(parentBox) {
        }

        /// <summary>
        /// Adds nothing of its own. The call goes to TokenBean, which merges adjacent text children
        /// before styling and splits them by font variant afterwards.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            base.copyParentStyle(_styleParent);
        }

        /// <summary>
        /// True for any non-null linebreak, so values such as nobreak or auto also count.
        /// RowBean.addChild uses the same non-null test when it decides to start a new line.
        /// </summary>
        public virtual bool isLineBreak()
        {
            return linebreak != null;
        }

        public virtual string getLinebreak()
        {
            return linebreak;
        }
        /// <summary>
        /// Stores indentingnewline as newline, so readers only ever see newline for both. Every
        /// other value, null included, is stored unchanged.
        /// </summary>
        public virtual void setLinebreak(string _linebreak)
        {
            if ("indentingnewline".Equals(_linebreak))
            {
                _linebreak = "newline";
            }
            linebreak = _linebreak;
        }
        
        public virtual string getIndentalign()
        {
            return indentalign;
        }
        public virtual void setIndentalign(string _indentalign)
        {
            this.indentalign = _indentalign;
        }

        public virtual string getIndentshift()
        {
            return indentshift;
        }
        public virtual void setIndentshift(string _indentshift)
        {
            this.indentshift = _indentshift;
        }

        public virtual string getIndenttarget()
        {
            return indenttarget;
        }
        public virtual void setIndenttarget(string _indenttarget)
        {
            this.indenttarget = _indenttarget;
        }

        public virtual string getIndentalignfirst()
        {
            return indentalignfirst;
        }
        public virtual void setIndentalignfirst(string _indentalignfirst)
        {
            this.indentalignfirst = _indentalignfirst;
        }

        public virtual string getIndentshiftfirst()
        {
            return indentshiftfirst;
        }
        public virtual void setIndentshiftfirst(string _indentshiftfirst)
        {
            this.indentshiftfirst = _indentshiftfirst;
        }

        public virtual string getIndentalignlast()
        {
            return indentalignlast;
        }
        public virtual void setIndentalignlast(string _indentalignlast)
        {
            this.indentalignlast = _indentalignlast;
        }

        public virtual string getIndentshiftlast()
        {
            return indentshiftlast;
        }
        public virtual void setIndentshiftlast(string _indentshiftlast)
        {
            this.indentshiftlast = _indentshiftlast;
        }

        public virtual string getLineleading()
        {
            return lineleading;
        }
        public virtual void setLineleading(string _lineleading)
        {
            this.lineleading = _lineleading;
        }

        public virtual string getLinebreakstyle()
        {
            return linebreakstyle;
        }
        public virtual void setLinebreakstyle(string _linebreakstyle)
        {
            this.linebreakstyle = _linebreakstyle;
        }
    }
}
