/*
 * Rewrites LaTeX command occurrences inside a node into XML elements. It searches the node's text,
 * or text rebuilt from its children, for the begin command. It then builds a list of selections:
 * leading text, the command body, optional [ ] options, { } parameters and trailing text.
 * changeNode uses this list to rebuild the node's children, and the tagged element holds the
 * parameters. After each rewrite the text is rebuilt and the search starts again until no
 * occurrence is left. Elements count as one character in the rebuilt text, and
 * getNodesForSelection uses the same count, so the selection indices map back to child nodes.
 */
using System;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.tomathml.rules
{
    public class LatexRule : AbstractRule
    {
        /// <summary>
        /// When true and parameters are expected, an occurrence only counts if the character right
        /// after the command opens the first option '[' or, without options, the first parameter
        /// '{'.
        /// </summary>
        private bool paramP = false;

        public LatexRule(String _cmd, String _beginCmd, String _endCmd, int _nbOptins, int _nbParams, bool _paramP, String _applyFor) : base(_cmd, _beginCmd, _endCmd, _nbOptins, _nbParams, _applyFor)
        {
            paramP = _paramP;
        }

        public override void processNode(XML node)
        {
            // With an applyFor list, only nodes that are inside one of the listed element names
            // are processed.
            if (!isMathMode(node, getApplyFor()))
            {
                return;
            }
            String text = node.text();
            if (text == null)
            {
                // Mixed content is flattened, and each element child stands for one space, so
                // positions match the counting in getNodesForSelection.
                text = createTextFromChildren(node);
            }
            if (text != null)
            {
                int b = -1;
                int end = -1;
                while ((b = StringEx.JavaIndexOf(text, getBeginCmd(), end)) > -1)
                {
                    end = b + getBeginCmd().Length;
                    if (paramP && getNbParams() > 0)
                    {
                        // These continue statements skip this occurrence, and the next search
                        // starts just past the command because end has already moved there.
                        if (end >= text.Length - 1) continue;
                        if (getNbOptins() > 0)
                        {
                            if (text[end] != '[') continue;
                        }
                        else
                        {
                            if (text[end] != '{') continue;
                        }
                    }
                    int restart = -1;
                    List list = new ArrayList();
                    if (b > 0)
                    {
                        // Text in front of the command is kept as an untagged selection.
                        list.add(new TextSelection(null, 0, b));
                    }
                    restart = end;
                    if (getEndCmd() != null)
                    {
                        int posOfEndCmdAfterBeginCmd = StringEx.JavaIndexOf(text, getEndCmd(), end);
                        if (posOfEndCmdAfterBeginCmd > -1)
                        {
                            TextSelection item = new TextSelection(getCmd(), end, posOfEndCmdAfterBeginCmd);
                            list.add(item);
                            // When the body contains another begin command, this occurrence is
                            // dropped and the search resumes just after its begin. In that way the
                            // inner pair is rewritten first.
                            if (StringEx.JavaIndexOf(item.getSelection(text), getBeginCmd()) > -1) continue;
                            restart = posOfEndCmdAfterBeginCmd + getEndCmd().Length;
                            end = restart;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Without an end command, the tagged selection has end index -1, which
                        // getNodesForSelection turns into an empty list.
                        list.add(new TextSelection(getCmd(), b, -1));
                    }
                    if (getNbOptins() > 0)
                    {
                        for (int i = 0; i < getNbOptins(); i++)
                        {
                            // An option not opened by '[' is left out: nothing is read for it.
                            if (!"[".Equals(getNextChar(text, restart))) break;
                            int posNext = addNextParameters(text, restart, list, "[", "]");
                            // addNextParameters returns its start position when no balanced closer
                            // is found. A result equal to end therefore means nothing could be
                            // read right after the command.
                            if (posNext == end) break;
                            restart = posNext;
                        }
                    }
                    if (getNbParams() > 0)
                    {
                        for (int i = 0; i < getNbParams(); i++)
                        {
                            // A parameter not opened by '{' is a single character. With the
                            // command \frac and two parameters, "\frac12" gives the parameters "1"
                            // and "2".
                            int posNext = addNextParameters(text, restart, list, "{", "}");
                            if (posNext == end) break;
                            restart = posNext;
                        }
                    }
                    // Whatever follows the last consumed character becomes trailing untagged text.
                    if (text.Length > restart)
                    {
                        list.add(new TextSelection(null, restart, text.Length));
                    }
                    changeNode(node, list, text);
                    // The node now has children, so the text is rebuilt from them. Searching again
                    // from the start keeps the indices valid, and converted commands now appear
                    // only as spaces.
                    text = createTextFromChildren(node);
                    b = -1;
                    end = -1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the node from the selection list. Untagged selections become plain text, and
        /// the tagged one becomes an element named after the command. Parameter selections are then
        /// attached to the last tagged element that was created.
        /// </summary>
        private void changeNode(XML node, List list, String text)
        {
            // For a text-only node, the text is cleared. Each non-parameter selection becomes a
            // new child, and a null tag produces a text node.
            if (node.text() != null)
            {
                XMLUtils.xmlSetText(node, null);
                XML parentParam = null;
                for (int i = 0; i < list.size(); i++)
                {
                    TextSelection item = (TextSelection)list.get(i);
                    if (item.isParam()) continue;
                    XML newChild = new XML();
                    newChild.setName(item.getTag());
                    XMLUtils.xmlSetText(newChild, item.getSelection(text));
                    node.appendChild(newChild);
                    if (item.getTag() != null)
                    {
                        parentParam = newChild;
                    }
                }
                if (parentParam != null)
                {
                    for (int i = 0; i < list.size(); i++)
                    {
                        TextSelection item = (TextSelection)list.get(i);
                        if (!item.isParam()) continue;
                        // As in the branch below, options count as parameters: with more than
                        // one in total, each becomes its own param child. Otherwise its text
                        // replaces the element's text.
                        if (getNbParams() + getNbOptins() > 1)
                        {
                            XML param = new XML();
                            param.setName("param");
                            XMLUtils.xmlSetText(param, item.getSelection(text));
                            parentParam.appendChild(param);
                        }
                        else
                        {
                            XMLUtils.xmlSetText(parentParam, item.getSelection(text));
                        }
                    }
                }
            }
            else
            {
                // For mixed content, the children array is kept as a snapshot while every child is
                // removed by deleting index 0 repeatedly. The snapshot nodes are then shared out
                // among the selections.
                XML[] children = node.children();
                for (int i = 0; i < children.Length; i++)
                {
                    XMLUtils.xmlDeleteChild(node, 0);
                }
                XML parentParam = null;
                for (int i = 0; i < list.size(); i++)
                {
                    TextSelection item = (TextSelection)list.get(i);
                    if (item.isParam()) continue;
                    if (item.getTag() != null)
                    {
                        parentParam = new XML();
                        parentParam.setName(item.getTag());
                        node.appendChild(parentParam);
                        List selection = getNodesForSelection(children, item);
                        // The command element gets the nodes of its body, and a lone plain text
                        // node becomes its text.
                        addListOfChildren(parentParam, selection, true);
                    }
                    else
                    {
                        List selection = getNodesForSelection(children, item);
                        addListOfChildren(node, selection, false);
                    }
                }
                if (parentParam != null)
                {
                    for (int i = 0; i < list.size(); i++)
                    {
                        TextSelection item = (TextSelection)list.get(i);
                        if (!item.isParam()) continue;
                        if (getNbParams() + getNbOptins() > 1)
                        {
                            XML param = new XML();
                            param.setName("param");
                            parentParam.appendChild(param);
                            List selection = getNodesForSelection(children, item);
                            addListOfChildren(param, selection, false);
                        }
                        else
                        {
                            List selection = getNodesForSelection(children, item);
                            addListOfChildren(parentParam, selection, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With isInTag and a single plain text node that has no children, the text is set on the
        /// target and the node itself is dropped. In every other case each listed node is appended
        /// as it is.
        /// </summary>
        private void addListOfChildren(XML node, List list, bool isInTag)
        {
            if (isInTag && list.size() == 1)
            {
                XML child = (XML)list.get(0);
                if (child.name() == null && child.children().Length == 0)
                {
                    XMLUtils.xmlSetText(node, child.text());
                    return;
                }
            }
            for (int i = 0; i < list.size(); i++)
            {
                XML child = (XML)list.get(i);
                node.appendChild(child);
            }
        }

        /// <summary>
        /// Maps a selection's start and end offsets onto the children, counting the length of each
        /// text node and 1 for each element. When the selection lies inside a single text node, the
        /// first pass returns a substring of it. For example, with children "ab", &lt;x&gt;, "cd"
        /// (flattened "ab cd"), the selection 3..5 gives "cd".
        /// </summary>
        private List getNodesForSelection(XML[] children, TextSelection sel)
        {
            List nodes = new ArrayList();
            if (sel.getEndIndex() == -1) return nodes;
            int c = 0;
            for (int i = 0; i < children.Length; i++)
            {
                XML node = children[i];
                if (node.name() == null)
                {
                    String text = node.text();
                    int indexEnd = c + text.Length;
                    if (sel.getStartIndex() >= c && sel.getEndIndex() <= indexEnd)
                    {
                        int start = sel.getStartIndex() - c;
                        int end = sel.getEndIndex() - c;
                        if (end > start)
                        {
                            nodes.add(createTextXML(StringEx.JavaSubstring(text, start, end)));
                        }
                        return nodes;
                    }
                    else
                    {
                        c = indexEnd;
                    }
                }
                else
                {
                    c++;
                }
            }
            // The second pass handles selections that span several nodes. The first text node
            // reached gives its tail from the start offset, elements are taken once the selection
            // has started, and later text nodes are taken whole or cut at the end offset. For
            // example, selection 1..4 over "ab", <x>, "cd" gives "b", <x>, "c".
            c = 0;
            bool elementStarted = false;
            for (int i = 0; i < children.Length; i++)
            {
                XML node = children[i];
                if (node.name() == null)
                {
                    String text = node.text();
                    int indexEnd = c + text.Length;
                    if (indexEnd < sel.getStartIndex())
                    {
                        c = indexEnd;
                        continue;
                    }
                    int start = sel.getStartIndex() - c;
                    if (!elementStarted && start >= 0)
                    {
                        int end = text.Length;
                        if (end > start)
                        {
                            nodes.add(createTextXML(StringEx.JavaSubstring(text, start, end)));
                        }
                        elementStarted = true;
                    }
                    else
                    {
                        int end = sel.getEndIndex() - c;
                        if (end > text.Length)
                        {
                            nodes.add(node);
                        }
                        else if (end > 0)
                        {
                            nodes.add(createTextXML(StringEx.JavaSubstring(text, 0, end)));
                        }
                    }
                    c = indexEnd;
                    if (c >= sel.getEndIndex()) return nodes;
                    continue;
                }
                else
                {
                    // An element at or after the start is collected even when no text node has
                    // started the selection, e.g. one that follows another element.
                    if (elementStarted || c >= sel.getStartIndex())
                    {
                        nodes.add(node);
                    }
                    c++;
                    if (c >= sel.getEndIndex()) return nodes;
                }
            }
            return nodes;
        }

        /// <summary>
        /// Text nodes contribute their text and elements contribute a single space, which keeps the
        /// offsets aligned with getNodesForSelection.
        /// </summary>
        private String createTextFromChildren(XML node)
        {
            if (node.text() != null) return node.text();
            StringBuffer text = new StringBuffer("");
            XML[] children = node.children();
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].name() == null)
                {
                    text.append(children[i].text());
                }
                else
                {
                    text.append(" ");
                }
            }
            return text.toString();
        }

        /// <summary>
        /// Reads one option or parameter starting at indexBegin and returns the index after it. If
        /// the opener is missing, the single character at indexBegin is taken. Otherwise closers
        /// are tried from left to right until the enclosed text passes hasPairParanthesis. For
        /// "{a{b}}", "a{b" is rejected and "a{b}" is taken (offsets 1..5), and 6 is returned.
        /// </summary>
        private int addNextParameters(String text, int indexBegin, List list, String begin, String end)
        {
            if (!begin.Equals(getNextChar(text, indexBegin)))
            {
                TextSelection item = new TextSelection(null, indexBegin, indexBegin + 1);
                item.setParam(true);
                list.add(item);
                return indexBegin + 1;
            }
            int b = indexBegin;
            while ((b = StringEx.JavaIndexOf(text, end, b)) > -1)
            {
                String parameters = StringEx.JavaSubstring(text, indexBegin + 1, b);
                if (!hasPairParanthesis(parameters))
                {
                    b++;
                }
                else
                {
                    TextSelection item = new TextSelection(null, indexBegin + 1, b);
                    item.setParam(true);
                    list.add(item);
                    return b + 1;
                }
            }
            // No acceptable closer was found. Returning the start position unchanged signals to
            // processNode that nothing was consumed.
            return indexBegin;
        }

        private String getNextChar(String text, int indexBeginEnd)
        {
            // Returns an empty string when the index is past the end, so a comparison with an
            // opener fails.
            if (!(text.Length > indexBeginEnd)) return "";
            return "" + text[indexBeginEnd];
        }

        public override bool isMathMode(XML node, String applyFor)
        {
            if (applyFor == null) return true;
            // applyFor is searched for the node name wrapped in commas, so each name in the list
            // needs a comma on both sides, as in ",math,". The walk goes up the ancestors and
            // returns false at the root.
            while (StringEx.JavaIndexOf(applyFor, "," + node.name() + ",") <= -1)
            {
                node = node.parent();
                if (node == null) return false;
            }
            return true;
        }
    }
}
