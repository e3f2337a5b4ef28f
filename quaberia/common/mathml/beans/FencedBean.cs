/*
 * Turns a fenced row into explicit operator beans while styles are copied. Separator operators go
 * between the leaf beans of its RowLineBean children. An opening operator goes at the front and a
 * closing one at the end. RowBean's style copying then runs on the result. Open and close default
 * to "(" and ")" when unset.
 */
using System;
using System.Collections.Generic;

namespace quaberia.common.mathml.beans
{
	public class FencedBean : RowBean
	{
		private String open;
		private String close;
		private String separators;

		public FencedBean(BaseBean parentBox)
			: base(parentBox)
		{
		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			if (open == null)
			{
				open = "(";
			}
			if (close == null)
			{
				close = ")";
			}
			
			// Counts beans across all row lines, so the last bean of the whole fence, not of each
			// line, gets no separator after it.
			int numberOfChildren = 0;
			List<MathMLBean> temp = getChildren();
			if (temp != null)
			{
				for (int i = 0; i < temp.Count; i++)
				{
					RowLineBean child = (RowLineBean)temp[i];
					numberOfChildren += child.getChildren().Count;
				}
			}

			int currentSequenace = 0;
			if (temp != null)
			{
				for (int i = 0; i < temp.Count; i++)
				{
					RowLineBean child = (RowLineBean)temp[i];
					List<MathMLBean> tempVect = child.getChildren();
					if (tempVect != null)
					{
						for (int j = 0; j < tempVect.Count; j++)
						{
							// The separator is picked by position across all lines. With
							// separators ",;" the first gap gets ",", the second ";" and every
							// later gap ";" again.
							String separator = getSeparatorFor(currentSequenace);
							if (separator.Length > 0)
							{
								// Example with children a, b, c and default separators: sequences
								// 0 and 1 pass the test against 3 - 1, which gives "a , b , c".
								// Sequence 2 gets no separator after c.
								if (currentSequenace < numberOfChildren - 1)
								{
									OBean separatorBean = CreateBeansFromMathML.getOBean(child, separator);
									separatorBean.setFormOp("infix");
									// The separator goes right after bean j, and j is moved past
									// it so the new bean is neither counted nor given a separator
									// itself.
									child.addIndexChild(separatorBean, j + 1);
									j++;
								}
							}
							currentSequenace++;
						}
					}
				}
			}

			OBean openBean = CreateBeansFromMathML.getOBean(this,getOpen());
			openBean.setFormOp("prefix");
			// With no child list, the open and close operators become direct children of this
			// bean. Otherwise open is put at index 0 of the first row line and close is appended
			// to the last one.
			if (temp == null)
			{
				addChild(openBean);
			}
			else
			{
				RowLineBean child = (RowLineBean)getChildren()[0];
				child.addIndexChild(openBean, 0);
			}
			
			OBean closeBean = CreateBeansFromMathML.getOBean(this,getClose());
			closeBean.setFormOp("postfix");
			if (temp == null)
			{
				addChild(closeBean);
			}
			else
			{
				int last = getChildren().Count;
				RowLineBean child = (RowLineBean)getChildren()[last - 1];
				child.addChild(closeBean);
			}

			base.copyParentStyle(_styleParent);
		}
		

		/// <summary>
		/// A null separator string means ",". An empty one means no separators at all. An index
		/// past the end repeats the last character.
		/// </summary>
		private String getSeparatorFor(int index)
		{
			if (getSeparators() == null) return ",";
			String sep = getSeparators();
			if (sep.Length == 0) return "";
			if (index < sep.Length) return "" + sep[index];
			return "" + sep[sep.Length - 1];
		}

		public virtual String getOpen()
		{
			return open;
		}

		public virtual void setOpen(String _open)
		{
			open = _open;
		}

		public virtual String getClose()
		{
			return close;
		}

		public virtual void setClose(String _close)
		{
			close = _close;
		}

		public virtual String getSeparators()
		{
			return separators;
		}

		public virtual void setSeparators(String _separators)
		{
			separators = _separators;
		}
	}
}
