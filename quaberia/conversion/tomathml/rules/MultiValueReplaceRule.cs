using System;
using quaberia.implspec;

namespace quaberia.conversion.tomathml.rules
{
	/// <summary>
	/// Finds the first listed value in a child's text and wraps that match in an element named tag.
	/// </summary>
	public class MultiValueReplaceRule:AbstractRule
	{
		private String[] values;
		private String[] newValues = null;
		private String tag;

		/// <summary>
		/// Creates a new MultiValueReplaceRule.
		/// Replaces each value with the corresponding newValue wherever it appears is the text.
		/// </summary>
		/// <param name="_tag">a tag to put each replaced portion in.</param>
		/// <param name="_values">a list of values.</param>
		/// <param name="_newValues">a list of newValues. Can be null, in which case the original values are re-emitted.</param>
		/// <param name="_applyFor">
		/// can be one of:
		/// AbstractRule.TEXTMODE ONLY text mode.
		/// AbstractRule.MATHMODE ONLY math mode.
		/// AbstractRule.BOTH both.
		/// </param>
		public MultiValueReplaceRule(String _tag, String[] _values, String[] _newValues, String _applyFor): base(_tag,null,null,0,0,_applyFor){
			values = _values;
			newValues = _newValues;
			this.tag = _tag;
		}
		
		override
		public void processNode(XML node) {
			XML[] children = node.children();
			for (int i = 0; i < children.Length; i++) {
				XML child = children[i];
				// Children already named tag are skipped, so this rule's own output isn't wrapped
				// again.
				if (tag.Equals(child.name())) continue;
				if (!isMathMode(child,getApplyFor())) continue;
				if (child.text() == null) continue;
				String text = child.text();
				if (text == null) continue;
				// Values are tried in array order. Only the first value found is replaced, and
				// only at its first occurrence, after which break moves on to the next child.
				for (int v = 0; v < values.Length; v++) {
					String oldValue = values[v];
					// Null and empty values are skipped because an empty value would match at
					// position 0.
					if (oldValue == null || oldValue.Length == 0) continue;
					int start;
					start = text.IndexOf(oldValue, StringComparison.Ordinal);
					if ((start = text.IndexOf(oldValue, StringComparison.Ordinal)) > -1) {
						String first = text.Substring(0, start);
						String middle = text.Substring(start, oldValue.Length);
						String rest = text.Substring(start + oldValue.Length);
						// When given, newValues must have at least as many entries as values.
						// Entry v replaces value v.
						if (newValues != null) {
							middle = newValues[v];
						}						
						// On a whole-text match, an unnamed node is renamed to tag in place. A
						// named node gets the match as a new child and its own text is cleared.
						if (first.Length == 0 && rest.Length == 0) {
							if (child.name() == null) {
								child.setName(tag);
								XMLUtils.xmlSetText(child,middle);
							} else {
								child.appendChild(createXML(middle,tag));
								XMLUtils.xmlSetText(child,null);
							}
						}else{
							// For example, text a+b with value + gives the children a, tag(+) and
							// b, and the node's own text is cleared.
							if(first.Length > 0)
								child.appendChild(createTextXML(first));
							child.appendChild(createXML(middle,tag));
							if(rest.Length > 0)
								child.appendChild(createTextXML(rest));
							XMLUtils.xmlSetText(child,null);
						}
						break;
					}
				}
			}
		}
		
	}
}
