/*
 * For a node whose name matches the rule's command, moves a bracketed parameter from the start of
 * its first unnamed child's text into a new "param" child appended to the node. The delimiters are
 * braces unless the type is "[", which selects square brackets.
 */
using System;

namespace quaberia.conversion.tomathml.rules
{
	using quaberia.common;
	using quaberia.common.dict;
	using quaberia.common.mathml.beans;
	using quaberia.conversion.tolatex;
    using quaberia.implspec;

	public class InsideFirstParamRule : AbstractRule
	{
		private string open = "{";
		private string close = "}";
		public InsideFirstParamRule(string tag, string type, string _applyFor): base(tag, null, null, 0, 0, _applyFor)
		{
			if ("[".Equals(type))
			{
				this.open = "[";
				this.close = "]";
			}
		}

		public override void processNode(XML node)
		{
			if (getCmd().Equals(node.name()))
			{
				XML[] children = node.children();
				if (children.Length > 0)
				{
					XML elm = children[0];
					if (elm.name() == null)
					{
						String text = elm.text();
						// Text of two characters or fewer is left alone; "{a}" is the shortest
						// text that can yield a parameter.
						if (text.Length > 2)
						{
							String startChar = "" + text[0];
							if (startChar.Equals(open))
							{
								// The first closing character ends the parameter; for "[2]x",
								// endIndex is 2, the text becomes "x" and the param text is "2".
								int endIndex = System.StringEx.JavaIndexOf(text, close);
								if (endIndex > 0)
								{
									XMLUtils.xmlSetText(elm, System.StringEx.JavaSubstring(text, endIndex + 1, text.Length));
									XML paramNode = new XML();
									paramNode.setName("param");
									XMLUtils.xmlSetText(paramNode, System.StringEx.JavaSubstring(text, 1, endIndex));
									node.appendChild(paramNode);
								}
							}
						}
					}
				}
			}
		}
	}
}
