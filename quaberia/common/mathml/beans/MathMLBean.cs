/*
 * Resolves the MathML presentation style of one node in a bean tree and pushes it down to the
 * node's descendants. copyParentStyle picks each property from the node's own attribute first,
 * then from the parent's resolved style, and in some cases from the default style held in
 * currentDefStyle. It then calls itself on every child with the newly resolved style.
 * modifyScriptlevel and modifyDisplay walk the whole subtree in the same way. currentDefStyle must
 * be set before copyParentStyle runs, and every child must be a MathMLBean because each child is
 * cast to one.
 */
using quaberia.common.dict;
using quaberia.common.util;
using java.util;
using Math = System.Math;

namespace quaberia.common.mathml.beans
{
	public class MathMLBean : BaseBean
	{
		private StyleBeanAttributes currentDefStyle;
		private MathMLStyle style = new MathMLStyle();
		private CSSStyle cssstyle = new CSSStyle();

		public MathMLBean(BaseBean _parentBean)
			: base(_parentBean)
		{
		}

		public virtual void copyParentStyle(MathMLStyle _styleParent)
		{
			var tmp = getAttribute("dir");
			if (tmp != null)
			{
				style.setDir(getAttribute("dir"));
			}
			else if (_styleParent.getDir() != null)
			{
				style.setDir(_styleParent.getDir());
			}
			else
			{
				style.setDir(currentDefStyle.getDir());
			}
			// The node's own mathvariant is used if it has one. It is also used, possibly as null,
			// when the parent has none; a null result then becomes "normal" below.
			if (getAttribute("mathvariant") != null || _styleParent.getMathvariant() == null)
			{
				style.setMathvariant(getAttribute("mathvariant"));
			}
			else
			{
				style.setMathvariant(_styleParent.getMathvariant());
			}
			if (style.getMathvariant() == null)
			{
				style.setMathvariant("normal");
			}
			// Bold is changed only when a fontweight attribute exists. Otherwise it keeps whatever
			// value this style already holds, and nothing is taken from the parent.
			if (getAttribute("fontweight") != null)
			{
				if (getAttribute("fontweight").Equals("bold"))
				{
					style.setBold(true);
				}
				else
				{
					style.setBold(false);
				}
			}
			if (getAttribute("fontstyle") != null)
			{
				if (getAttribute("fontstyle").Equals("italic"))
				{
					style.setItalic(true);
				}
				else
				{
					style.setItalic(false);
				}
			}
			// A mathcolor of "transparent" is removed, so the color falls back to the parent's
			// color.
			if ("transparent".Equals(getAttribute("mathcolor")))
			{
				clearAttribute("mathcolor");
			}
			if (getAttribute("mathcolor") != null)
			{
				style.setColor(getAttribute("mathcolor"));
			}
			else if (_styleParent.getColor() != null)
			{
				style.setColor(_styleParent.getColor());
			}
			// Only the border sides that are still unset take the resolved text color; borders
			// that were set explicitly stay as they are.
			var col = DictionaryColors.getColor(style.getColor(), 0);
			if (cssstyle.getBorder_color_bottom() == null)
			{
				cssstyle.setBorder_color_bottom(col);
			}
			if (cssstyle.getBorder_color_left() == null)
			{
				cssstyle.setBorder_color_left(col);
			}
			if (cssstyle.getBorder_color_right() == null)
			{
				cssstyle.setBorder_color_right(col);
			}
			if (cssstyle.getBorder_color_top() == null)
			{
				cssstyle.setBorder_color_top(col);
			}
			if ("transparent".Equals(getAttribute("mathbackground")))
			{
				clearAttribute("mathbackground");
			}
			// Unlike the text color, the background is never inherited from the parent here.
			if (getAttribute("mathbackground") != null)
			{
				style.setBgcolor(getAttribute("mathbackground"));
			}
			var _val = _styleParent.getMathsize();
			if (getAttribute("mathsize") != null)
			{
				style.setMathsize(LengthUtil.getLength(getAttribute("mathsize"), _val));
			}
			else
			{
				// The size scales by the multiplier raised to the scriptlevel difference, then is
				// truncated and clamped. Example: a parent size of 20, a multiplier of 0.71 and a
				// level difference of 1 give 14.2, which truncates to 14. If scriptminsize
				// resolves above 14, that minimum is used instead.
				var scale = Math.Pow(currentDefStyle.getScriptsizemultiplier(), style.getScriptlevel() - _styleParent.getScriptlevel());
				var newSize = (int) (_val*scale);
				var minSize = (int) LengthUtil.getLength(currentDefStyle.getScriptminsize(), 8);
				if (newSize < minSize)
				{
					newSize = minSize;
				}
				style.setMathsize(newSize);
			}
			var children = getChildren();
			if (children != null)
			{
				// The children receive this node's style only after it is fully resolved, so each
				// level inherits finished values.
				for (var i = 0; i < children.size(); i++)
				{
					var child = (MathMLBean) children.get(i);
					child.copyParentStyle(style);
				}
			}
		}

		/// <summary>
		/// Adds the increment to the scriptlevel of this node and of every descendant.
		/// copyParentStyle sizes a node from the difference between its own and its parent's level,
		/// so this affects sizes once that method runs afterwards.
		/// </summary>
		public virtual void modifyScriptlevel(int increment)
		{
			style.setScriptlevel(style.getScriptlevel() + increment);
			var children = getChildren();
			if (children != null)
			{
				for (var i = 0; i < children.size(); i++)
				{
					var child = (MathMLBean) children.get(i);
					child.modifyScriptlevel(increment);
				}
			}
		}

		/// <summary>
		/// Sets displaystyle on the whole subtree, replacing any earlier value.
		/// </summary>
		public virtual void modifyDisplay(bool value)
		{
			style.setDisplaystyle(value);
			var children = getChildren();
			if (children != null)
			{
				for (var i = 0; i < children.size(); i++)
				{
					var child = (MathMLBean) children.get(i);
					child.modifyDisplay(value);
				}
			}
		}

		public virtual StyleBeanAttributes getCurrentDefStyle()
		{
			return currentDefStyle;
		}

		public virtual void setCurrentDefStyle(StyleBeanAttributes _currentDefStyle)
		{
			currentDefStyle = _currentDefStyle;
		}

		public virtual MathMLStyle getStyle()
		{
			return style;
		}

		public virtual void setStyle(MathMLStyle _style)
		{
			style = _style;
		}

		public virtual CSSStyle getCssstyle()
		{
			return cssstyle;
		}

		public virtual void setCssstyle(CSSStyle _cssstyle)
		{
			cssstyle = _cssstyle;
		}

		/*
		* Override it for accent element specific behaviour
		*/

		public virtual bool isAccent()
		{
			return false;
		}

		public virtual bool getMovablelimits()
		{
			return false;
		}

		/// <summary>
		/// The style is duplicated through getCopy, while cssstyle and the default style are
		/// assigned directly.
		/// </summary>
		public override void copyAttributes(MathMLBean toBean)
		{
			base.copyAttributes(toBean);
			toBean.style = style.getCopy();
			toBean.cssstyle = cssstyle;
			toBean.setCurrentDefStyle(getCurrentDefStyle());
		}
	}
}
