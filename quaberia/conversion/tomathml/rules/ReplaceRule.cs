/*
 * Rule that, only where isMathMode accepts the node for getApplyFor(), passes the node's text
 * through StringUtil.replace with getBeginCmd() and getCmd() and writes it back.
 */
using quaberia.common.util;
using quaberia.implspec;

namespace quaberia.conversion.tomathml.rules {

    public class ReplaceRule : AbstractRule {

        public ReplaceRule(string _cmd, string _beginCmd, string _applyFor) :
            base(_cmd, _beginCmd, null, 0, 0, _applyFor) {
        }

        public override void processNode(XML node) {
            bool mathMode = isMathMode(node, getApplyFor());
            if (!mathMode)
                return;
            string text = node.text();
            // Nodes with null text are left alone.
            if (text != null) {
                text = StringUtil.replace(text, getBeginCmd(), getCmd());
                XMLUtils.xmlSetText(node, text);
            }
        }
    }
}
