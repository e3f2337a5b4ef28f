/*
 * Rewrites node's children so that a base followed by runs of "sub" and "sup" nodes, or a base
 * wrapping a "prescripttag", becomes a single "mmultiscripts" node; the LaTeX and OMML entry
 * points return empty strings. processToMathML makes three passes: it renames empty bases that
 * follow a sub or sup to "videbase", folds prescript tags with an "mprescripts" marker, then folds
 * bases with more than one subscript or superscript. Both folding passes call buildMultiscript,
 * which changes node in place, so each pass refreshes its child array and restarts from index 0
 * after a change. The result reports whether either folding pass changed anything.
 */
namespace quaberia.conversion.managers
{
    using quaberia.conversion.omml;
    using quaberia.conversion.tolatex;
    using quaberia.implspec;
    using quaberia.common.mathml.beans;

	public class PrescriptBeanManager : BaseManager
	{
		/// <summary>
		/// Both converters here ignore their arguments and return an empty string.
		/// </summary>
		public static string processToLatex(SubBean bean, LatexDefaultStyle lStyle)
		{
			return "";
		}

		public static string processToOmml(SubBean bean, int level, ParentToChildrenInfo info)
		{
			return "";
		}

		public static bool processToMathML(XML node)
		{
			XML[] children = node.children();
			bool somethingChanged = false;

			// Starts at 1 because each check also looks at index i - 1.
			for (int i = 1; i < children.Length; i++)
			{
				XML child = children[i];
				if (child.name() == null)
				{
					continue;
				}
				if (testNextNode(children, i, "base"))
				{
					if (testNextNode(children, i - 1, "sub") || testNextNode(children, i - 1, "sup"))
					{
						// Only a base with no child nodes and null or empty text becomes
						// "videbase", a placeholder that the third pass counts and
						// buildMultiscript removes.
						if (child.children().Length == 0)
						{
							string childText = child.text();
							if (childText == null || childText.Length == 0)
							{
								child.setName("videbase");
							}
						}
					}
				}
			}

			for (int i = 0; i < children.Length; i++)
			{
				XML child = children[i];
				if (child.name() == null)
				{
					continue;
				}
				if ("base".Equals(child.name()))
				{
					XML[] childrenOfChild = child.children();
					if (childrenOfChild.Length == 1 && testNextNode(childrenOfChild, 0, "prescripttag"))
					{
						XML prescriptTag = childrenOfChild[0];
						XML[] nodesOfPrescriptTag = prescriptTag.children();

						// Index 2 becomes the multiscript base and indexes 1 and 0 the prescripts;
						// any other child count throws.
						if (nodesOfPrescriptTag.Length != 3)
						{
							throw new System.Exception("prescript tag must have 3 children");
						}

						XML mmultiscriptNode = buildMultiscript(node, child, nodesOfPrescriptTag[2], children, i);
						children = node.children();

						//insert mprescripts
						XML mpres = new XML();
						// mprescripts goes after all postscripts collected by buildMultiscript;
						// under mmultiscripts ordering, [1] then fills the pre-subscript slot and
						// [0] the pre-superscript slot.
						mpres.setName("mprescripts");
						mmultiscriptNode.appendChild(mpres);

						mmultiscriptNode.appendChild(nodesOfPrescriptTag[1]);
						mmultiscriptNode.appendChild(nodesOfPrescriptTag[0]);

						setNodeType(nodesOfPrescriptTag[1]);
						setNodeType(nodesOfPrescriptTag[0]);

						children = node.children();
						//Se repite porque puede haber varios elementos de limite extraño
						i = -1;

						somethingChanged = true;
					}
				}
			}

			for (int i = 0; i < children.Length; i++)
			{
				XML child = children[i];
				if (child.name() == null)
				{
					continue;
				}
				if ("base".Equals(child.name()))
				{
					int hasTwoSuperscripts = 0;
					int hasTwoSubscripts = 0;

					// Counts the unbroken run of sub, sup and videbase siblings after the base;
					// videbase counts toward both kinds.
					for (int j = i + 1; j < children.Length; j++)
					{
						if (child.name() == null)
						{
							break;
						}
						if (testNextNode(children, j, "sub"))
						{
							hasTwoSubscripts++;
						}
						else if (testNextNode(children, j, "sup"))
						{
							hasTwoSuperscripts++;
						}
						else if (testNextNode(children, j, "videbase"))
						{
							//para escribir varios niveles como q_k^m^n sin bases intermedias 
							hasTwoSubscripts++;
							hasTwoSuperscripts++;
						}
						else
						{
							break;
						}

					}

					// Example: base, sub, sup gives 1 and 1 and is left alone; base, sub, sup,
					// videbase, sup gives 2 and 3 and is folded.
					if (hasTwoSuperscripts > 1 || hasTwoSubscripts > 1)
					{
						XML mmultiscriptNode = buildMultiscript(node, child, child, children, i);
						children = node.children();
						//Se repite porque puede haber varios elementos de limite extraño
						i = -1;
						somethingChanged = true;
					}

				}
			}
			return somethingChanged;
		}

		private static XML buildMultiscript(XML node, XML child, XML multiscriptBase, XML[] children, int i)
		{
			XML mmultiscriptNode = new XML();
			mmultiscriptNode.setName("mmultiscripts");
			// The new node is inserted before the base is deleted, so it takes over position i and
			// the scripts stay at i + 1 and i + 2.
			node.insertChildAfter(child, mmultiscriptNode);

			XMLUtils.xmlDeleteChild(node, child.childIndex());

			mmultiscriptNode.appendChild(multiscriptBase);
			setNodeType(multiscriptBase);

			while (true)
			{
				XML subscriptNode = null;
				XML superscriptNode = null;
				// Takes at most one sub and one sup per round, in either order, from the two
				// positions after the multiscript node.
				if (testNextNode(children, i + 1, "sub"))
				{
					subscriptNode = children[i + 1];
				}
				else if (testNextNode(children, i + 1, "sup"))
				{
					superscriptNode = children[i + 1];
				}

				if (subscriptNode == null && testNextNode(children, i + 2, "sub"))
				{
					subscriptNode = children[i + 2];
				}
				else if (superscriptNode == null && testNextNode(children, i + 2, "sup"))
				{
					superscriptNode = children[i + 2];
				}

				if (subscriptNode == null && superscriptNode == null)
				{
					break;
				}

				// A missing half of a pair becomes "none", so each round appends exactly two
				// nodes, subscript first.
				if (subscriptNode == null)
				{
					XML emptyNode = new XML();
					emptyNode.setName("none");
					mmultiscriptNode.appendChild(emptyNode);
				}
				else
				{
					XMLUtils.xmlDeleteChild(node, subscriptNode.childIndex());

					mmultiscriptNode.appendChild(subscriptNode);
					setNodeType(subscriptNode);
				}
				if (superscriptNode == null)
				{
					XML emptyNode = new XML();
					emptyNode.setName("none");
					mmultiscriptNode.appendChild(emptyNode);
				}
				else
				{
					XMLUtils.xmlDeleteChild(node, superscriptNode.childIndex());

					mmultiscriptNode.appendChild(superscriptNode);
					setNodeType(superscriptNode);
				}

				// After the deletions, the next unconsumed sibling sits at i + 1 again.
				children = node.children();
				// A videbase is dropped and another round starts; for example, base x, sub k, sup
				// m, videbase, sup n yields x, k, m, none, n.
				if (testNextNode(children, i + 1, "videbase"))
				{
					//para escribir varios niveles como q_k^m^n sin bases intermedias 
					XMLUtils.xmlDeleteChild(node, i + 1);
					children = node.children();
				}
				else if (testNextNode(children, i + 1, "sub") || testNextNode(children, i + 1, "sup"))
				{
					continue;
				}
				else
				{
					// Stops at the first sibling that is neither a script nor a videbase.
					break;
				}
			}
			return mmultiscriptNode;
		}
	}
}
