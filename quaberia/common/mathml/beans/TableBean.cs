/*
 * Holds a table's attributes as raw strings and turns some of them into style while styles are
 * copied. First it notes whether any child is a TrLabelBean. Then it runs the base style copy and
 * maps the frame attributes onto the CSS border. Last, it fills unset frame, row-line and
 * column-line colors from the style color. Once the label is marked processed, getHasLabel reports
 * false, whatever children were found.
 */
using System;
using System.Collections.Generic;

namespace quaberia.common.mathml.beans
{

	public class TableBean : MathMLBean
	{
		/// <summary>
		/// None of these attribute strings are parsed or checked here; they keep whatever the
		/// setters were given, or null.
		/// </summary>
		private String align;

		private String rowalign;

		private String columnalign;

		private String columnwidth;

		private String groupalign;

		private String alignmentscope;

		private String width;

		private String height;

		private String rowspacing;

		private String columnspacing;

		private String rowlines;

		private String rowlinescolor;

		private String rowlinesthickness;

		private String columnlines;

		private String columnlinescolor;

		private String columnlinesthickness;

		private String frame;

		private String framecolor;

		private String framethickness;

		private String framespacing;

		private String equalrows;

		private String equalcolumns;

		private String side;

		private String minlabelspacing;

		private String labelspacing;

		/// <summary>
		/// Only ever set to true, by the child scan in copyParentStyle; nothing in this class
		/// clears it.
		/// </summary>
		private bool hasLabel = false;

		/// <summary>
		/// When true it hides hasLabel, so getHasLabel returns false even for a table that has a
		/// label row.
		/// </summary>
		private bool labelProcessed = false;

		public TableBean(BaseBean parentBox)
			: base(parentBox)
		{
		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			// The scan stops at the first TrLabelBean found. A null or empty child list leaves
			// hasLabel unchanged.
			List<MathMLBean> children = this.getChildren();
			if (children != null)
			{
				for (int i = 0; i < children.Count; i++)
				{
					if (children[i] is TrLabelBean)
					{
						hasLabel = true;
						break;
					}
				}
			}
			base.copyParentStyle(_styleParent);
			// The border is applied only for a set frame other than "none". For example, frame
			// "dashed" with framecolor "red" gives border style dashed and color red, while frame
			// "none" or null leaves the CSS border alone.
			if (getFrame() != null && !"none".Equals(getFrame()))
			{
				String frCol = getFramecolor();
				String frWidth = getFramethickness();
				getCssstyle().setBorderStyle(getFrame());
				// The border color is set only from an explicitly given framecolor. The thickness
				// is passed through even when it is null.
				if (frCol != null)
				{
					getCssstyle().setBorderColor(frCol);
				}
				getCssstyle().setBorderWidth(frWidth);
			}
			
			// These defaults run after the border is set, so the style color never becomes the
			// border color here. It only changes what later callers of the three color getters
			// see. They read getStyle() after the base style copy has run.
			if (getFramecolor() == null)
			{
				setFramecolor(getStyle().getColor());
			}
			if (getRowlinescolor() == null)
			{
				setRowlinescolor(getStyle().getColor());
			}
			if (getColumnlinescolor() == null)
			{
				setColumnlinescolor(getStyle().getColor());
			}
			 
		}

		/// <summary>
		/// The accessors below only store and return the strings. The only values this class writes
		/// on its own are the three color defaults in copyParentStyle.
		/// </summary>
		public virtual String getAlign()
		{
			return align;
		}

		public virtual void setAlign(String _align)
		{
			align = _align;
		}

		public virtual String getRowalign()
		{
			return rowalign;
		}

		public virtual void setRowalign(String _rowalign)
		{
			rowalign = _rowalign;
		}

		public virtual String getColumnalign()
		{
			return columnalign;
		}

		public virtual void setColumnalign(String _columnalign)
		{
			columnalign = _columnalign;
		}

		public virtual String getColumnwidth()
		{
			return columnwidth;
		}

		public virtual void setColumnwidth(String _columnwidth)
		{
			columnwidth = _columnwidth;
		}

		public virtual String getGroupalign()
		{
			return groupalign;
		}

		public virtual void setGroupalign(String _groupalign)
		{
			groupalign = _groupalign;
		}

		public virtual String getAlignmentscope()
		{
			return alignmentscope;
		}

		public virtual void setAlignmentscope(String _alignmentscope)
		{
			alignmentscope = _alignmentscope;
		}

		public virtual String getWidth()
		{
			return width;
		}

		public virtual void setWidth(String _width)
		{
			width = _width;
		}

		public virtual String getRowspacing()
		{
			return rowspacing;
		}

		public virtual void setRowspacing(String _rowspacing)
		{
			rowspacing = _rowspacing;
		}

		public virtual String getColumnspacing()
		{
			return columnspacing;
		}

		public virtual void setColumnspacing(String _columnspacing)
		{
			columnspacing = _columnspacing;
		}

		public virtual String getRowlines()
		{
			return rowlines;
		}

		public virtual void setRowlines(String _rowlines)
		{
			rowlines = _rowlines;
		}

		public virtual String getColumnlines()
		{
			return columnlines;
		}

		public virtual void setColumnlines(String _columnlines)
		{
			columnlines = _columnlines;
		}

		public virtual String getFrame()
		{
			return frame;
		}

		public virtual void setFrame(String _frame)
		{
			frame = _frame;
		}

		public virtual String getFramespacing()
		{
			return framespacing;
		}

		public virtual void setFramespacing(String _framespacing)
		{
			framespacing = _framespacing;
		}

		public virtual String getEqualrows()
		{
			return equalrows;
		}

		public virtual void setEqualrows(String _equalrows)
		{
			equalrows = _equalrows;
		}

		public virtual String getEqualcolumns()
		{
			return equalcolumns;
		}

		public virtual void setEqualcolumns(String _equalcolumns)
		{
			equalcolumns = _equalcolumns;
		}

		public virtual String getSide()
		{
			return side;
		}

		public virtual void setSide(String _side)
		{
			side = _side;
		}

		public virtual String getMinlabelspacing()
		{
			return minlabelspacing;
		}

		public virtual void setMinlabelspacing(String _minlabelspacing)
		{
			minlabelspacing = _minlabelspacing;
		}

		public virtual String getHeight()
		{
			return height;
		}

		public virtual void setHeight(String _height)
		{
			height = _height;
		}

		public virtual String getColumnlinescolor()
		{
			return columnlinescolor;
		}

		public virtual void setColumnlinescolor(String _columnlinescolor)
		{
			columnlinescolor = _columnlinescolor;
		}

		public virtual String getColumnlinesthickness()
		{
			return columnlinesthickness;
		}

		public virtual void setColumnlinesthickness(String _columnlinesthickness)
		{
			columnlinesthickness = _columnlinesthickness;
		}

		public virtual String getFramecolor()
		{
			return framecolor;
		}

		public virtual void setFramecolor(String _framecolor)
		{
			framecolor = _framecolor;
		}

		public virtual String getFramethickness()
		{
			return framethickness;
		}

		public virtual void setFramethickness(String _framethickness)
		{
			framethickness = _framethickness;
		}

		public virtual String getRowlinescolor()
		{
			return rowlinescolor;
		}

		public virtual void setRowlinescolor(String _rowlinescolor)
		{
			rowlinescolor = _rowlinescolor;
		}

		public virtual String getRowlinesthickness()
		{
			return rowlinesthickness;
		}

		public virtual void setRowlinesthickness(String _rowlinesthickness)
		{
			rowlinesthickness = _rowlinesthickness;
		}

		/// <summary>
		/// Returns false whenever the label has been marked processed. Otherwise it returns what
		/// the child scan found.
		/// </summary>
		public virtual bool getHasLabel()
		{
			if (labelProcessed) return false;
			return hasLabel;
		}

		/// <summary>
		/// Unlike getHasLabel, this returns the raw processed flag.
		/// </summary>
		public virtual bool isLabelProcessed()
		{
			return labelProcessed;
		}

		public virtual void setLabelProcessed(bool _labelProcessed)
		{
			labelProcessed = _labelProcessed;
		}

		public virtual String getLabelspacing()
		{
			return labelspacing;
		}

		public virtual void setLabelspacing(String _labelspacing)
		{
			labelspacing = _labelspacing;
		}

	}
}
