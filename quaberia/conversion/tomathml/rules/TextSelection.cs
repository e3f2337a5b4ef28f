/*
 * Holds a tag, a range within some text and a param flag for rule processing; getSelection cuts
 * that range from a given string.
 */
using System;
namespace quaberia.conversion.tomathml.rules
{
	/// <summary>
	/// A class to store text selections for the rules processors. Not to be used externally.
	/// </summary>
	public class TextSelection {
		private String tag = null;
		private int startIndex = -1;
		private int endIndex = -1;
		private bool param = false;
		
		public TextSelection(String _tag, int _startIndex, int _endIndex) {
			this.tag = _tag;
			this.startIndex = _startIndex;
			this.endIndex = _endIndex;
		}
		
		public virtual int getStartIndex() {
			return startIndex;
		}
		
		public virtual int getEndIndex() {
			return endIndex;
		}
		
		public virtual String getTag() {
			return tag;
		}
		
		public virtual bool isParam() {
			return param;
		}
		
		public virtual void  setParam(bool _param) {
			param = _param;
		}
		
		public virtual String getSelection(String text) {
			// Minus one marks an unset end; start 2 and end 5 on "abcdefg" give "cde", equal
			// indices give an empty string, and an end beyond the text throws.
			if ((startIndex == -1 || endIndex == -1) ||  endIndex < startIndex) return null;
			return text.Substring(startIndex, endIndex - startIndex);
		}
	}
}
