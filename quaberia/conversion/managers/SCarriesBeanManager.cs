namespace quaberia.conversion.managers
{
	

	using MathMLBean = quaberia.common.mathml.beans.MathMLBean;
	using LatexDefaultStyle = quaberia.conversion.tolatex.LatexDefaultStyle;
	using ParentToChildrenInfo = quaberia.conversion.omml.ParentToChildrenInfo;

	/// <summary>
	/// SCarriesBeanManager is the Manager Class of the SCarries Bean .
	/// SCarriesBeanManager has processToLatex() and processToOmml() methods for
	/// conversion. Both produce no output for this bean and return an empty
	/// string.
	/// 
	/// </summary>
	public class SCarriesBeanManager
	{

		public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
		{
			return "";
		}

		public static string processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info)
		{
			return "";
		}
	}

	public class BaseManager
	{
		/// <summary>
		/// Four spaces per level, so level 2 gives 8 spaces. A level of zero or below gives an
		/// empty string.
		/// </summary>
		protected internal static string addTabs(int level)
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			for (int i = 0; i < level; i++)
			{
				buf.Append("    ");
			}
			return buf.ToString();
		}

		/// <summary>
		/// return a string which contains the output of the convertion from the text
		/// and the level and the informations passwd by parameter </summary>
		/// <param name="text"> the text to convert </param>
		/// <param name="level"> </param>
		/// <param name="info"> </param>
		/// <returns> a string </returns>
		protected internal static string displayText(string text, int level, ParentToChildrenInfo info)
		{
			// Escape first, so characters such as < or & in the text cannot break the run markup
			// built around it.
			text = quaberia.common.util.StringUtil.xmlescape(text);
			System.Text.StringBuilder buf = new System.Text.StringBuilder("");
			buf.Append(addTabs(level) + "<" + info.getNamespace() + "r>\n");
			// The run properties always use the w: prefix and the Cambria Math font, whatever
			// namespace info supplies for the r and t elements.
			buf.Append(addTabs(level + 1) + "<w:rPr><w:rFonts w:ascii=\"Cambria Math\" w:hAnsi=\"Cambria Math\"/></w:rPr>\n");
			buf.Append(addTabs(level + 1) + "<" + info.getNamespace() + "t");
			// xml:space="preserve" is added only when the text contains a space; without it, XML
			// consumers may collapse or drop that whitespace.
			if (text.IndexOf(" ") > - 1)
			{
				buf.Append(" xml:space=\"preserve\"");
			}
			buf.Append(">");
			buf.Append(text);
			buf.Append("</" + info.getNamespace() + "t>\n");
			buf.Append(addTabs(level) + "</" + info.getNamespace() + "r>\n");
			// Side effect on the caller's info object: its parent-mrow flag is cleared after each
			// run is written.
			info.setParentMrow(false);
			return buf.ToString();
		}

		/// <summary>
		/// return a ParentToChildrenInfo from the infos specified in parameter </summary>
		/// <param name="info"> the infos to copy </param>
		/// <returns> a ParentToChildrenInfo with the same value of the infos in
		///         parameter </returns>
		protected internal static ParentToChildrenInfo copyInfo(ParentToChildrenInfo info)
		{
			// Only the namespace prefix and URL are carried over. The parent-mrow flag keeps
			// whatever a new ParentToChildrenInfo starts with.
			ParentToChildrenInfo tmp = new ParentToChildrenInfo();
			tmp.setNamespace(info.getNamespace());
			tmp.setNamespaceUrl(info.getNamespaceUrl());
			return tmp;
		}

		/// <summary>
		/// return a ParentToChildrenInfo built from the infos specified in parameter
		/// and the parentmrow field setted to true
		/// </summary>
		/// <param name="info">
		///            the info to copy </param>
		/// <returns> a ParentToChildrenInfo </returns>
		protected internal static ParentToChildrenInfo copyInfoRTagAndRow(ParentToChildrenInfo info)
		{
			ParentToChildrenInfo tmp = copyInfo(info);
			tmp.setParentMrow(true);
			return tmp;
		}

		/// <summary>
		/// Return a ParentToChildrenInfo from the specified infos in parameter <br />
		/// This version does not copy the para </summary>
		/// <param name="info"> the infos to copy </param>
		/// <returns> the copy </returns>
		protected internal static ParentToChildrenInfo copyInfoRTag(ParentToChildrenInfo info)
		{
			// Gives the same result as copyInfo.
			ParentToChildrenInfo tmp = copyInfo(info);
			return tmp;
		}

		/// <summary>
		/// Tests if the next node exists and is the type passed in parameter
		/// </summary>
		/// <param name="children">
		///            the children to test </param>
		/// <param name="index">
		///            the index where the node should be searched </param>
		/// <param name="type">
		///            the type to test with the next node if it exists </param>
		/// <returns> <code>true</code> if the node exists and is at the index
		///         passed in parameter, <code>false</code> otherwise </returns>
		protected internal static bool testNextNode(quaberia.implspec.XML[] children, int index, string type)
		{
			quaberia.implspec.XML node;

			// Precondition: index must not be negative. A negative value passes this check and the
			// array access throws. An index at or past the end gives false.
			if (index < children.Length)
			{
				node = children[index];
				if (node.name() == null)
				{
					return false;
				}
				// Case-sensitive, ordinal comparison.
				return type.Equals(node.name());
			}
			return false;
		}

		/// <summary>
		/// Sets the type of the node passed in parameter between mn and mtext
		/// according to its children and its content </summary>
		/// <param name="node">
		///            the node to set </param>
		protected internal static void setNodeType(quaberia.implspec.XML node)
		{
			if (node.text() != null)
			{
				if (quaberia.implspec.QuabeRiaTransform.stringIsNumber(node.text()))
				{
					node.setName("mn");
				}
				else
				{
					node.setName("mtext");
				}
			}
			else
			{
				quaberia.implspec.XML[] rchildren = node.children();
				// A lone child replaces the node and receives the node's attributes. It is
				// inserted after the node, so the node's own index is unchanged when childIndex()
				// is read for the delete. This branch requires the node to have a parent.
				if (rchildren.Length == 1)
				{
					addAttributesFrom(node, rchildren[0]);
					node.parent().insertChildAfter(node, rchildren[0]);
					quaberia.implspec.XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
				}
				else if (rchildren.Length > 1)
				{
					node.setName("mrow");
				}
				else
				{
					// No text and no children.
					node.setName("mtext");
				}
			}
		}

		/// <summary>
		/// Sets limits on the node passed in parameter with the types of he node in
		/// function of the number of its childrens and the type of the it's first
		/// child and it's attributes </summary>
		/// <param name="node">
		///            the node to set </param>
		public static void processBaseLimits(quaberia.implspec.XML node)
		{
			quaberia.implspec.XML[] children = node.children();
			// Read before the loop, which clears and rebuilds every child's name. Testing
			// afterwards would lose the second child's original sup name.
			bool nextSup = testNextNode(children, 1, "sup");

			int i = 0;
			while (i < children.Length)
			{
				children[i].setName(null);
				TBeanManager.processToMathML(children[i]);
				i++;
			}

			// Children are fetched again because processing may have changed them. Precondition:
			// at least one child, since children[0] is read unguarded.
			children = node.children();
			quaberia.implspec.XML firstChild = children[0];
			if ("func".Equals(firstChild.name()))
			{
				string text = firstChild.text();
				if (children.Length == 2)
				{
					// A func inf, sup or lim becomes munder only with exactly two children;
					// otherwise the node keeps its name.
					if ("inf".Equals(text) || "sup".Equals(text) || "lim".Equals(text))
					{
						node.setName("munder");
					}
				}
			}
			else if ("mo".Equals(firstChild.name()))
			{
				string text = firstChild.text();
				string tmp = quaberia.common.dict.DictionaryMathML.changeCharForCode(text);

				quaberia.common.mathml.OperatorStyle style = quaberia.common.dict.DictionaryOperators.getStyleForOperator(tmp);
				if (style.isLargeop())
				{
					// Integral operators keep their current name here. Only an explicit limits
					// attribute below can move them to the under/over forms.
					if(!style.isIntegral())
					{
						if (children.Length == 3)
						{
							node.setName("munderover");
						}
						else if (children.Length == 2)
						{
							// With two children: mover when the original second child was sup,
							// munder otherwise.
							if (nextSup)
							{
								node.setName("mover");
							}
							else
							{
								node.setName("munder");
							}
						}
					}
				}
			}
			// Explicit limits or nolimits on the first child overrides the choice above and is
			// then removed from it. nolimits is checked second, so with both present it wins: msub
			// becomes munder, then msub again.
			if (firstChild.attribute("limits").Length > 0)
			{
				if ("msubsup".Equals(node.name()))
				{
					node.setName("munderover");
				}
				else if ("msub".Equals(node.name()))
				{
					node.setName("munder");
				}
				else if ("msup".Equals(node.name()))
				{
					node.setName("mover");
				}
				quaberia.implspec.XMLUtils.xmlDeleteAttribute(firstChild, "limits");
			}
			if (firstChild.attribute("nolimits").Length > 0)
			{
				if ("munderover".Equals(node.name()))
				{
					node.setName("msubsup");
				}
				else if ("munder".Equals(node.name()))
				{
					node.setName("msub");
				}
				else if ("mover".Equals(node.name()))
				{
					node.setName("msup");
				}
				quaberia.implspec.XMLUtils.xmlDeleteAttribute(firstChild, "nolimits");
			}
		}

		/// <summary>
		/// Adds all the attributes of the source node to the dest node </summary>
		/// <param name="source">
		///            the node to copy the attributes from </param>
		/// <param name="dest">
		///            the node to add the attributes to </param>
		public static void addAttributesFrom(quaberia.implspec.XML source, quaberia.implspec.XML dest)
		{
			string[] attribs = source.attributes();
			for (int i = 0; i < attribs.Length; i++)
			{
				string att = attribs[i];
				quaberia.implspec.XMLUtils.xmlSetAttribute(dest, att, source.attribute(att));
			}
		}

		/// <summary>
		/// Copy the children of the source node to the dest node, and then deletes
		/// all the children in the source node </summary>
		/// <param name="source">
		///            the node to get the children from </param>
		/// <param name="dest">
		///            the node to add the children to </param>
		public static void copyChildrenFormNode(quaberia.implspec.XML source, quaberia.implspec.XML dest)
		{
			quaberia.implspec.XML[] children = source.children();
			for (int i = 0; i < children.Length; i++)
			{
				// Always delete index 0, because each delete shifts the rest down. The snapshot
				// array above still holds every child for the append loop.
				quaberia.implspec.XMLUtils.xmlDeleteChild(source, 0);
			}
			for (int i = 0; i < children.Length; i++)
			{
				// Appended in their original order.
				dest.appendChild(children[i]);
			}
		}

		public static void transformTextInMText(quaberia.implspec.XML node)
		{
			// The node's text moves into a new mtext child appended after any existing children,
			// then the node's own text is cleared. Without text, nothing changes.
			if (node.text() != null)
			{
				quaberia.implspec.XML tchild = new quaberia.implspec.XML();
				quaberia.implspec.XMLUtils.xmlSetText(tchild, node.text());
				tchild.setName("mtext");
				node.appendChild(tchild);
				quaberia.implspec.XMLUtils.xmlSetText(node, null);
			}
		}
	}


	public class IBeanManager : BaseManager
	{
		public static string processToLatex(quaberia.common.mathml.beans.IBean bean, LatexDefaultStyle lStyle)
		{
			return quaberia.conversion.tolatex.LatexDispatch.getText(bean);
		}

		public static string processToOmml(quaberia.common.mathml.beans.IBean bean, int level, ParentToChildrenInfo info)
		{
			// The bean's text goes out as a single run, with the same escaping and parent-mrow
			// side effect as displayText.
			return displayText(bean.getText(), level, info);
		}
	}
}
