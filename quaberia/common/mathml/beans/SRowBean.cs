/*
 * A row bean that splits each number child into one NBean per character. It records
 * decimalPosition, the index among its children at which the row's decimal point is taken to be.
 * Operator children added to the row get zero left and right spacing. currentDefStyle must be set
 * before a number is added, because the decimal point character is read from it.
 */
using java.util;

namespace quaberia.common.mathml.beans
{
	public class SRowBean : MathMLBean
	{
		private string charalign;
		private string charspacing;
		private int position = 0;
		private int decimalPosition = - 1;
		private bool hasNumber = false;

		public SRowBean(BaseBean parentBox)
			: base(parentBox)
		{
		}

		/// <summary>
		/// Example: adding the number "3.14" to an empty row, with "." as the decimal point, adds
		/// four single-character beans. The "." becomes child 1, so decimalPosition is 1.
		/// </summary>
		public override void addChild(BaseBean newBox)
		{
			if (newBox is NBean)
			{
				var nBean = (NBean) newBox;
				var nText = nBean.getText();
				var decPoint = getCurrentDefStyle().getDecimalpoint();
				for (var i = 0; i < nText.Length; i++)
				{
					var charText = "" + nText[i];
					var nBean2 = new NBean(nBean.getParentBean());
					nBean2.setCurrentDefStyle(getCurrentDefStyle());
					nBean.copyAttributes(nBean2);
					var tBean = new TextBean(nBean2);
					tBean.setCurrentDefStyle(getCurrentDefStyle());
					tBean.setText(charText);
					nBean2.addChild(tBean);
					hasNumber = true;
					base.addChild(nBean2);
					if (charText.Equals(decPoint))
					{
						decimalPosition = getChildren().size() - 1;
					}
				}
			}
			else
			{
				// After a number, any other child sets decimalPosition to the index that child is
				// about to take, even if a decimal point was found earlier.
				if (hasNumber)
				{
					decimalPosition = getChildren().size();
				}
				base.addChild(newBox);
				if (newBox is OBean)
				{
					var oBean = (OBean) newBox;
					oBean.setLspace("0");
					oBean.setRspace("0");
				}
			}
		}

		/// <summary>
		/// After the style is resolved, a row with no children gets 0. A row where no position was
		/// ever recorded, still -1, gets the child count, which is one past the last child.
		/// </summary>
		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			base.copyParentStyle(_styleParent);
			var children = getChildren();
			if (children == null)
			{
				decimalPosition = 0;
			}
			else
			{
				if (decimalPosition == - 1)
				{
					decimalPosition = children.size();
				}
			}
		}

		public virtual string getCharalign()
		{
			return charalign;
		}

		public virtual void setCharalign(string _charalign)
		{
			charalign = _charalign;
		}

		public virtual string getCharspacing()
		{
			return charspacing;
		}

		public virtual void setCharspacing(string _charspacing)
		{
			charspacing = _charspacing;
		}

		public virtual int getPosition()
		{
			return position;
		}

		public virtual void setPosition(int _position)
		{
			position = _position;
		}

		public virtual int getDecimalPosition()
		{
			return decimalPosition;
		}
	}
}
