/*
 * Stores CSS padding, border and margin values for each side of a box, and parses shorthand
 * declarations into them. The shorthand setters split their value on single spaces and spread the
 * tokens over the four sides using the usual one-to-four value pattern. The single-side setters
 * store one value directly. Lengths and styles are kept as raw strings until they are read: the
 * int getters resolve a length against the parent font size through LengthUtil, and the style
 * getters lowercase on read. Border colors differ: DictionaryColors converts them to ColorInfo
 * when they are set. A later setter overwrites whatever an earlier one stored for the same side,
 * so call order decides the result.
 */
using System;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.implspec;

namespace quaberia.common
{
	/// <summary>
	/// Holds box-model values for each side of one element. Every field starts null, and a side
	/// stays null until some setter writes it.
	/// </summary>
	public class CSSStyle
	{
		/// <summary>
		/// Padding for each side, kept as unresolved length text such as "4px". Only the
		/// getPadding_ getters convert it.
		/// </summary>
		private System.String padding_bottom;
		private System.String padding_left;
		private System.String padding_right;
		private System.String padding_top;
		/// <summary>
		/// Border colors for each side. Unlike the other fields, which hold raw text, these are
		/// already resolved to ColorInfo when set.
		/// </summary>
		private ColorInfo border_color_bottom;
		private ColorInfo border_color_left;
		private ColorInfo border_color_right;
		private ColorInfo border_color_top;
		/// <summary>
		/// Border styles for each side, possibly in mixed case. Only setBorder and its single-side
		/// variants lowercase their input, so the style getters lowercase on read.
		/// </summary>
		private System.String border_style_bottom;
		private System.String border_style_left;
		private System.String border_style_right;
		private System.String border_style_top;
		/// <summary>
		/// Border widths for each side as raw length text. borderWidthSet tests only these four
		/// fields.
		/// </summary>
		private System.String border_width_bottom;
		private System.String border_width_left;
		private System.String border_width_right;
		private System.String border_width_top;
		/// <summary>
		/// Margins for each side as raw length text, resolved only by the getMargin_ getters.
		/// </summary>
		private System.String margin_bottom;
		private System.String margin_left;
		private System.String margin_right;
		private System.String margin_top;

		virtual public bool borderWidthSet()
		{
			// Checks only for null, so this is true even when a stored width would later resolve
			// to 0.
			return border_width_bottom != null || border_width_left != null || border_width_right != null || border_width_top != null;
		}
		
		/// <summary> border:10px solid rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorder(System.String value)
		{
			// Lowercasing first lets mixed-case style keywords match the lowercase acceptedStyles
			// list, and color text reaches getColor in lowercase. The value must not be null.
			value = value.ToLower();
			// The tokens come from single spaces. The one-, two- and three-or-more-token forms are
			// handled separately below, and tokens past the third are ignored.
			System.String[] borders = value.Split(' ');
			// A single token is classified in this order: a length sets all four widths, a listed
			// style sets all four styles, and anything else is read as a color. For example,
			// "dotted" is not a length but ",dotted," is in the list, so all four styles become
			// dotted.
			if (borders.Length == 1)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
					border_width_top = borders[0];
					border_width_left = borders[0];
					border_width_right = borders[0];
				}
				else if (acceptedStyles.IndexOf("," + borders[0] + ",") > - 1)
				{
					// border style
					border_style_bottom = borders[0];
					border_style_top = borders[0];
					border_style_left = borders[0];
					border_style_right = borders[0];
				}
				else
				{
					border_color_bottom = DictionaryColors.getColor(borders[0], 0);
					border_color_top = DictionaryColors.getColor(borders[0], 0);
					border_color_left = DictionaryColors.getColor(borders[0], 0);
					border_color_right = DictionaryColors.getColor(borders[0], 0);
				}
			}
			else if (borders.Length == 2)
			{
				// With two tokens, the first token decides the form. For example, "2px red" sets
				// every width to 2px, and because ",red," is not in the list, it sets every color
				// to red and leaves the styles untouched.
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
					border_width_top = borders[0];
					border_width_left = borders[0];
					border_width_right = borders[0];
					// Wrapping the token in commas means only a whole list entry matches. A
					// partial word such as "sol" falls through to the color branch.
					if (acceptedStyles.IndexOf("," + borders[1] + ",") > - 1)
					{
						border_style_bottom = borders[1];
						border_style_top = borders[1];
						border_style_left = borders[1];
						border_style_right = borders[1];
					}
					else
					{
						border_color_bottom = DictionaryColors.getColor(borders[1], 0);
						border_color_top = DictionaryColors.getColor(borders[1], 0);
						border_color_left = DictionaryColors.getColor(borders[1], 0);
						border_color_right = DictionaryColors.getColor(borders[1], 0);
					}
				}
				else
				{
					// When the first token is not a length, it is stored as the style without
					// checking it against acceptedStyles, and the second token is read as a color.
					// For example, "groove blue" sets the style to groove.
					System.String st = borders[0];
					border_style_bottom = st;
					border_style_top = st;
					border_style_left = st;
					border_style_right = st;
					border_color_bottom = DictionaryColors.getColor(borders[1], 0);
					border_color_top = DictionaryColors.getColor(borders[1], 0);
					border_color_left = DictionaryColors.getColor(borders[1], 0);
					border_color_right = DictionaryColors.getColor(borders[1], 0);
				}
			}
			else if (borders.Length >= 3)
			{
				// Three or more tokens are read only as width, style, color in that order, for
				// example "10px solid black". If the first token is not a length, no field
				// changes.
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
					border_width_top = borders[0];
					border_width_left = borders[0];
					border_width_right = borders[0];
					System.String st = borders[1];
					border_style_bottom = st;
					border_style_top = st;
					border_style_left = st;
					border_style_right = st;
					border_color_bottom = DictionaryColors.getColor(borders[2], 0);
					border_color_top = DictionaryColors.getColor(borders[2], 0);
					border_color_left = DictionaryColors.getColor(borders[2], 0);
					border_color_right = DictionaryColors.getColor(borders[2], 0);
				}
			}
		}
		
		/// <summary> border-top:10px solid rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderTop(System.String value)
		{
			// Uses the same token rules as setBorder, but writes only the top side; the other
			// three sides keep their values.
			value = value.ToLower();
			System.String[] borders = value.Split(' ');
			if (borders.Length == 1)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_top = borders[0];
				}
				else if (acceptedStyles.IndexOf("," + borders[0] + ",") > - 1)
				{
					border_style_top = borders[0];
				}
				else
				{
					border_color_top = DictionaryColors.getColor(borders[0], 0);
				}
			}
			else if (borders.Length == 2)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_top = borders[0];
					if (acceptedStyles.IndexOf("," + borders[1] + ",") > - 1)
					{
						border_style_top = borders[1];
					}
					else
					{
						border_color_top = DictionaryColors.getColor(borders[1], 0);
					}
				}
				else
				{
					// A first token that is not a length gives the unvalidated style-plus-color
					// form here as well.
					System.String st = borders[0];
					border_style_top = st;
					border_color_top = DictionaryColors.getColor(borders[1], 0);
				}
			}
			else if (borders.Length >= 3)
			{
				// A value of three or more tokens whose first token is not a length leaves the top
				// side unchanged.
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_top = borders[0];
					System.String st = borders[1];
					border_style_top = st;
					border_color_top = DictionaryColors.getColor(borders[2], 0);
				}
			}
		}
		
		/// <summary> border-bottom:10px solid rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderBottom(System.String value)
		{
			// The bottom-side counterpart of setBorderTop, with identical token rules and
			// lowercasing.
			value = value.ToLower();
			System.String[] borders = value.Split(' ');
			if (borders.Length == 1)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
				}
				else if (acceptedStyles.IndexOf("," + borders[0] + ",") > - 1)
				{
					border_style_bottom = borders[0];
				}
				else
				{
					border_color_bottom = DictionaryColors.getColor(borders[0], 0);
				}
			}
			else if (borders.Length == 2)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
					if (acceptedStyles.IndexOf("," + borders[1] + ",") > - 1)
					{
						border_style_bottom = borders[1];
					}
					else
					{
						border_color_bottom = DictionaryColors.getColor(borders[1], 0);
					}
				}
				else
				{
					System.String st = borders[0];
					border_style_bottom = st;
					border_color_bottom = DictionaryColors.getColor(borders[1], 0);
				}
			}
			else if (borders.Length >= 3)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_bottom = borders[0];
					System.String st = borders[1];
					border_style_bottom = st;
					border_color_bottom = DictionaryColors.getColor(borders[2], 0);
				}
			}
		}
		
		/// <summary> border-left:10px solid rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderLeft(System.String value)
		{
			// The left-side counterpart of setBorderTop. Only the left fields are written.
			value = value.ToLower();
			System.String[] borders = value.Split(' ');
			if (borders.Length == 1)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_left = borders[0];
				}
				else if (acceptedStyles.IndexOf("," + borders[0] + ",") > - 1)
				{
					border_style_left = borders[0];
				}
				else
				{
					border_color_left = DictionaryColors.getColor(borders[0], 0);
				}
			}
			else if (borders.Length == 2)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_left = borders[0];
					if (acceptedStyles.IndexOf("," + borders[1] + ",") > - 1)
					{
						border_style_left = borders[1];
					}
					else
					{
						border_color_left = DictionaryColors.getColor(borders[1], 0);
					}
				}
				else
				{
					System.String st = borders[0];
					border_style_left = st;
					border_color_left = DictionaryColors.getColor(borders[1], 0);
				}
			}
			else if (borders.Length >= 3)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_left = borders[0];
					System.String st = borders[1];
					border_style_left = st;
					border_color_left = DictionaryColors.getColor(borders[2], 0);
				}
			}
		}
		
		/// <summary> border-right:10px solid rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderRight(System.String value)
		{
			// The right-side counterpart of setBorderTop. Only the right fields are written.
			value = value.ToLower();
			System.String[] borders = value.Split(' ');
			if (borders.Length == 1)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_right = borders[0];
				}
				else if (acceptedStyles.IndexOf("," + borders[0] + ",") > - 1)
				{
					border_style_right = borders[0];
				}
				else
				{
					border_color_right = DictionaryColors.getColor(borders[0], 0);
				}
			}
			else if (borders.Length == 2)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_right = borders[0];
					if (acceptedStyles.IndexOf("," + borders[1] + ",") > - 1)
					{
						border_style_right = borders[1];
					}
					else
					{
						border_color_right = DictionaryColors.getColor(borders[1], 0);
					}
				}
				else
				{
					System.String st = borders[0];
					border_style_right = st;
					border_color_right = DictionaryColors.getColor(borders[1], 0);
				}
			}
			else if (borders.Length >= 3)
			{
				if (LengthUtil.isLength(borders[0]))
				{
					border_width_right = borders[0];
					System.String st = borders[1];
					border_style_right = st;
					border_color_right = DictionaryColors.getColor(borders[2], 0);
				}
			}
		}
		
		/// <summary> border-top-color:rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderTopColor(System.String value)
		{
			// Unlike setBorderTop, this passes the text to DictionaryColors without lowercasing
			// it.
			border_color_top = DictionaryColors.getColor(value, 0);
		}
		
		/// <summary> border-bottom-color:rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderBottomColor(System.String value)
		{
			border_color_bottom = DictionaryColors.getColor(value, 0);
		}
		
		/// <summary> border-left-color:rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderLeftColor(System.String value)
		{
			border_color_left = DictionaryColors.getColor(value, 0);
		}
		
		/// <summary> border-right-color:rgb(0,0,0)</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderRightColor(System.String value)
		{
			border_color_right = DictionaryColors.getColor(value, 0);
		}
		
		/// <summary> border-style-top: solid</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderTopStyle(System.String value)
		{
			// Stored as given, with no check against acceptedStyles. getBorder_style_top
			// lowercases it on read.
			border_style_top = value;
		}
		
		/// <summary> border-style-bottom: solid</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderBottomStyle(System.String value)
		{
			border_style_bottom = value;
		}
		
		/// <summary> border-style-left: solid</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderLeftStyle(System.String value)
		{
			border_style_left = value;
		}
		
		/// <summary> border-style-right: solid</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderRightStyle(System.String value)
		{
			border_style_right = value;
		}
		
		/// <summary> border-top-width:10px</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderTopWidth(System.String value)
		{
			// Stored unparsed. Unit handling happens only when getBorder_width_top resolves it
			// against a font size.
			border_width_top = value;
		}
		
		/// <summary> border-bottom-width:10px</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderBottomWidth(System.String value)
		{
			border_width_bottom = value;
		}
		
		/// <summary> border-left-width:10px</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderLeftWidth(System.String value)
		{
			border_width_left = value;
		}
		
		/// <summary> border-right-width:10px</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderRightWidth(System.String value)
		{
			border_width_right = value;
		}
		
		/// <summary> 
		/// border-color: red -> border-color: rgb(255, 0, 0) -> border:
		/// 1px solid red</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderColor(System.String value)
		{
			
			// Colors follow the one-to-four value rule. One value applies to all sides. Two give
			// top and bottom, then left and right. Three give top, then left and right, then
			// bottom. Four give top, right, bottom, left. For example, "red green" makes top and
			// bottom red and left and right green. The text is not lowercased before lookup.
			System.String[] colors = value.Split(' ');
			if (colors.Length == 1)
			{
				border_color_bottom = DictionaryColors.getColor(colors[0], 0);
				border_color_top = DictionaryColors.getColor(colors[0], 0);
				border_color_left = DictionaryColors.getColor(colors[0], 0);
				border_color_right = DictionaryColors.getColor(colors[0], 0);
			}
			else if (colors.Length == 2)
			{
				border_color_bottom = DictionaryColors.getColor(colors[0], 0);
				border_color_top = DictionaryColors.getColor(colors[0], 0);
				border_color_left = DictionaryColors.getColor(colors[1], 0);
				border_color_right = DictionaryColors.getColor(colors[1], 0);
			}
			else if (colors.Length == 3)
			{
				// With three values, the third is the bottom, and the second is shared by left and
				// right.
				border_color_bottom = DictionaryColors.getColor(colors[2], 0);
				border_color_top = DictionaryColors.getColor(colors[0], 0);
				border_color_left = DictionaryColors.getColor(colors[1], 0);
				border_color_right = DictionaryColors.getColor(colors[1], 0);
			}
			else if (colors.Length > 3)
			{
				// Four or more values go clockwise from the top. For example, "a b c d" gives top
				// a, right b, bottom c, left d, and any fifth value is ignored.
				border_color_bottom = DictionaryColors.getColor(colors[2], 0);
				border_color_top = DictionaryColors.getColor(colors[0], 0);
				border_color_left = DictionaryColors.getColor(colors[3], 0);
				border_color_right = DictionaryColors.getColor(colors[1], 0);
			}
		}
		
		/// <summary> border-style: solid -> border: 1px solid blue</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderStyle(System.String value)
		{
			// Uses the same one-to-four distribution as setBorderColor and stores the style text
			// unchanged.
			System.String[] styles = value.Split(' ');
			if (styles.Length == 1)
			{
				border_style_bottom = styles[0];
				border_style_top = styles[0];
				border_style_left = styles[0];
				border_style_right = styles[0];
			}
			else if (styles.Length == 2)
			{
				border_style_bottom = styles[0];
				border_style_top = styles[0];
				border_style_left = styles[1];
				border_style_right = styles[1];
			}
			else if (styles.Length == 3)
			{
				border_style_bottom = styles[2];
				border_style_top = styles[0];
				border_style_left = styles[1];
				border_style_right = styles[1];
			}
			else if (styles.Length > 3)
			{
				border_style_bottom = styles[2];
				border_style_top = styles[0];
				border_style_left = styles[3];
				border_style_right = styles[1];
			}
		}
		
		/// <summary> border-width: 10px -> border: 10px solid blue</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setBorderWidth(System.String value)
		{
			// Uses the same distribution for widths. For example, "1px 2px 3px" gives top 1px,
			// left and right 2px, and bottom 3px.
			System.String[] widthes = value.Split(' ');
			if (widthes.Length == 1)
			{
				border_width_bottom = widthes[0];
				border_width_top = widthes[0];
				border_width_left = widthes[0];
				border_width_right = widthes[0];
			}
			else if (widthes.Length == 2)
			{
				border_width_bottom = widthes[0];
				border_width_top = widthes[0];
				border_width_left = widthes[1];
				border_width_right = widthes[1];
			}
			else if (widthes.Length == 3)
			{
				border_width_bottom = widthes[2];
				border_width_top = widthes[0];
				border_width_left = widthes[1];
				border_width_right = widthes[1];
			}
			else if (widthes.Length > 3)
			{
				border_width_bottom = widthes[2];
				border_width_top = widthes[0];
				border_width_left = widthes[3];
				border_width_right = widthes[1];
			}
		}
		
		/// <summary> margin</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setMargin(System.String value)
		{
			// Margins use the same distribution. For example, "0 auto" sets top and bottom to "0"
			// and left and right to "auto".
			System.String[] margins = value.Split(' ');
			if (margins.Length == 1)
			{
				margin_bottom = margins[0];
				margin_top = margins[0];
				margin_left = margins[0];
				margin_right = margins[0];
			}
			else if (margins.Length == 2)
			{
				margin_bottom = margins[0];
				margin_top = margins[0];
				margin_left = margins[1];
				margin_right = margins[1];
			}
			else if (margins.Length == 3)
			{
				margin_bottom = margins[2];
				margin_top = margins[0];
				margin_left = margins[1];
				margin_right = margins[1];
			}
			else if (margins.Length > 3)
			{
				margin_bottom = margins[2];
				margin_top = margins[0];
				margin_left = margins[3];
				margin_right = margins[1];
			}
		}
		
		/// <summary> margin-top</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setMarginTop(System.String value)
		{
			// Overwrites only the top margin. A later setMargin call replaces it again.
			margin_top = value;
		}
		
		/// <summary> margin-bottom</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setMarginBottom(System.String value)
		{
			margin_bottom = value;
		}
		
		/// <summary> margin-right</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setMarginRight(System.String value)
		{
			margin_right = value;
		}
		
		/// <summary> margin-left</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setMarginLeft(System.String value)
		{
			margin_left = value;
		}
		
		/// <summary> Padding</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setPadding(System.String value)
		{
			// Padding uses the same distribution as setMargin. A double space such as "1px  2px"
			// splits into three tokens, so left and right get an empty string and bottom gets 2px.
			System.String[] paddings = value.Split(' ');
			if (paddings.Length == 1)
			{
				padding_bottom = paddings[0];
				padding_top = paddings[0];
				padding_left = paddings[0];
				padding_right = paddings[0];
			}
			else if (paddings.Length == 2)
			{
				padding_bottom = paddings[0];
				padding_top = paddings[0];
				padding_left = paddings[1];
				padding_right = paddings[1];
			}
			else if (paddings.Length == 3)
			{
				padding_bottom = paddings[2];
				padding_top = paddings[0];
				padding_left = paddings[1];
				padding_right = paddings[1];
			}
			else if (paddings.Length > 3)
			{
				padding_bottom = paddings[2];
				padding_top = paddings[0];
				padding_left = paddings[3];
				padding_right = paddings[1];
			}
		}
		
		/// <summary> Padding-top</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setPaddingTop(System.String value)
		{
			padding_top = value;
		}
		
		/// <summary> Padding-bottom</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setPaddingBottom(System.String value)
		{
			padding_bottom = value;
		}
		
		/// <summary> Padding-right</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setPaddingRight(System.String value)
		{
			padding_right = value;
		}
		
		/// <summary> Padding-left</summary>
		/// <param name="value">
		/// </param>
		virtual public void  setPaddingLeft(System.String value)
		{
			padding_left = value;
		}
		
		public virtual System.String getBorder_style_bottom()
		{
			// Returns null when the style is unset, otherwise a lowercased copy, so callers can
			// compare against lowercase names whatever case the setter received.
			return border_style_bottom == null?border_style_bottom:border_style_bottom.ToLower();
		}
		/// <summary>
		/// Stores the style without lowercasing, the same as setBorderBottomStyle.
		/// </summary>
		public virtual void  setBorder_style_bottom(System.String _border_style_bottom)
		{
			border_style_bottom = _border_style_bottom;
		}
		/// <summary>
		/// Resolves the stored width text against parentFontSize through LengthUtil. The int cast
		/// drops any fractional part, so a resolved 2.7 would become 2.
		/// </summary>
		public virtual int getBorder_width_bottom(double parentFontSize)
		{
			return (int) LengthUtil.getLength(border_width_bottom, parentFontSize);
		}
		
		public virtual System.String getBorder_style_left()
		{
			return border_style_left == null?border_style_left:border_style_left.ToLower();
		}
		public virtual void  setBorder_style_left(System.String _border_style_left)
		{
			border_style_left = _border_style_left;
		}
		public virtual int getBorder_width_left(double parentFontSize)
		{
			return (int) LengthUtil.getLength(border_width_left, parentFontSize);
		}
		
		public virtual System.String getBorder_style_right()
		{
			return border_style_right == null?border_style_right:border_style_right.ToLower();
		}
		public virtual void  setBorder_style_right(System.String _border_style_right)
		{
			border_style_right = _border_style_right;
		}
		public virtual int getBorder_width_right(double parentFontSize)
		{
			return (int) LengthUtil.getLength(border_width_right, parentFontSize);
		}
		
		public virtual System.String getBorder_style_top()
		{
			return border_style_top == null?border_style_top:border_style_top.ToLower();
		}
		public virtual void  setBorder_style_top(System.String _border_style_top)
		{
			border_style_top = _border_style_top;
		}
		public virtual int getBorder_width_top(double parentFontSize)
		{
			return (int) LengthUtil.getLength(border_width_top, parentFontSize);
		}
		
		/// <summary>
		/// Margins resolve the same way as border widths: relative to parentFontSize and truncated
		/// to int.
		/// </summary>
		public virtual int getMargin_bottom(double parentFontSize)
		{
			return (int) LengthUtil.getLength(margin_bottom, parentFontSize);
		}
		
		public virtual int getMargin_left(double parentFontSize)
		{
			return (int) LengthUtil.getLength(margin_left, parentFontSize);
		}
		
		public virtual int getMargin_right(double parentFontSize)
		{
			return (int) LengthUtil.getLength(margin_right, parentFontSize);
		}
		
		public virtual int getMargin_top(double parentFontSize)
		{
			return (int) LengthUtil.getLength(margin_top, parentFontSize);
		}
		
		/// <summary>
		/// Each call resolves the stored text afresh and caches nothing, so a different
		/// parentFontSize gives a different result for the same value.
		/// </summary>
		public virtual int getPadding_bottom(double parentFontSize)
		{
			return (int) LengthUtil.getLength(padding_bottom, parentFontSize);
		}
		
		public virtual int getPadding_left(double parentFontSize)
		{
			return (int) LengthUtil.getLength(padding_left, parentFontSize);
		}
		
		public virtual int getPadding_right(double parentFontSize)
		{
			return (int) LengthUtil.getLength(padding_right, parentFontSize);
		}
		
		public virtual int getPadding_top(double parentFontSize)
		{
			return (int) LengthUtil.getLength(padding_top, parentFontSize);
		}
		
		public virtual ColorInfo getBorder_color_bottom()
		{
			// Returns the stored ColorInfo, which is null if no setter has given this side a
			// color.
			return border_color_bottom;
		}
		public virtual void  setBorder_color_bottom(ColorInfo _border_color_bottom)
		{
			// Takes an already resolved color and bypasses DictionaryColors, unlike
			// setBorderBottomColor, which parses text.
			border_color_bottom = _border_color_bottom;
		}
		public virtual ColorInfo getBorder_color_left()
		{
			return border_color_left;
		}
		public virtual void  setBorder_color_left(ColorInfo _border_color_left)
		{
			border_color_left = _border_color_left;
		}
		public virtual ColorInfo getBorder_color_right()
		{
			return border_color_right;
		}
		public virtual void  setBorder_color_right(ColorInfo _border_color_right)
		{
			border_color_right = _border_color_right;
		}
		public virtual ColorInfo getBorder_color_top()
		{
			return border_color_top;
		}
		public virtual void  setBorder_color_top(ColorInfo _border_color_top)
		{
			border_color_top = _border_color_top;
		}
		
		// is accepted type of border styles
		private System.String acceptedStyles = ",dashed,dotted,solid,";
	}
}
