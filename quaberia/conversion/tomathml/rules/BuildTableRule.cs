/*
 * Wraps each outermost run of siblings from an mfencedleft node to its matching mfencedright in a
 * new mfenced node. Its open and close attributes come from the fence texts, and its single mrow
 * child receives everything between the fences.
 */
using System;

using quaberia.implspec;

namespace quaberia.conversion.tomathml.rules
{
	public class BuildTableRule : AbstractRule
	{
		public BuildTableRule()
			: base("base", null, null, 0, 0, null)
		{
		}
		
		public override void processNode(XML node)
		{
			XML[] children = node.children();
			XML left = null;
			XML right = null;
			
			int depth = 0;
			
			// depth counts open left fences, and only the first left of a group is kept: left,
			// left, right, right goes 1, 2, 1, 0 and wraps the outer pair.
			for (int i = 0; i < children.Length; i++)
			{
				XML child = children[i];
				
				if ("mfencedleft".Equals(child.name()))
				{
					if (left == null)
					{
						left = child;
					}
					depth += 1;
				}
				else if ("mfencedright".Equals(child.name()))
				{
					right = child;
					--depth;
					
					if (depth == 0)
					{
						buildMfenced(node, left, right);
						children = node.children();
						left = null;
						right = null;
						depth = 0;
						// The children have changed, so the scan restarts at the first one with a
						// fresh list.
						i = - 1;
					}
				}
			}
		}
		
		private static void buildMfenced(XML node, XML left, XML right)
		{
			XML mfenced = new XML();
			mfenced.setName("mfenced");
			
			XMLUtils.xmlSetAttribute(mfenced, "open", fenceProcess(getTextFrom(left)));
			XMLUtils.xmlSetAttribute(mfenced, "close", fenceProcess(getTextFrom(right)));
			
			XML[] children = node.children();
			int leftIndex = left.childIndex() + 1;
			int rightIndex = right.childIndex();
			
			// What stands between the fences is one content, in one mrow: text here is split into
			// several nodes only by later rules.
			XML content = new XML();
			content.setName("mrow");
			mfenced.appendChild(content);
			// Each move deletes at leftIndex, which shifts the next sibling into that slot, while
			// the array read earlier still holds the original children.
			for (int i = rightIndex, j = leftIndex; j < i; j++)
			{
				content.appendChild(children[j]);
				XMLUtils.xmlDeleteChild(node, leftIndex);
			}
			
			node.insertChildAfter(left, mfenced);
			
			XMLUtils.xmlDeleteChild(node, left.childIndex());
			XMLUtils.xmlDeleteChild(node, right.childIndex());
		}
		
		private static String fenceProcess(String fence)
		{
			// \left. gives an empty fence, and the mfence node names map back to fence strings.
			if (fence == null || fence.Equals("."))
				return "";
			if (fence.Equals("mfence1"))
				return "{";
			if (fence.Equals("mfence2"))
				return "}";
			if (fence.Equals("mfence3"))
				return "&Verbar;";
			return fence;
		}
		
		private static String getTextFrom(XML node)
		{
			if (node.text() != null)
				return node.text();
			
			XML[] children = node.children();
			if (children[0].text() != null)
				return children[0].text();
			
			return children[0].name();
		}
	}
}
