using System;
using System.Text;

namespace quaberia.common.util {
	/**
	 * Tools methodes for String utilisation
	 */
	public class StringUtil {
		
		/**
		 * Delete left spaces of a string
		 * @param txt_str
		 * @return the modified string
		 */
	    public static String trimLeft(String txt_str) {
		    if ( txt_str.Equals("") ) return "";
		    // Leading characters with a code below 33 are stripped: the space and every control
		    // character, not only spaces. A null argument throws at the Equals call above.
		    while (true) {
			    if ( txt_str.Length == 0 ) return "";
			    int c = txt_str[0];
			    if ( c >= 33 )
				    break;
			    txt_str = txt_str.JavaSubstring(1, txt_str.Length);
		    }
		    return txt_str;
	    }
		/**
		 * Delete right spaces of a string
		 * @param txt_str
		 * @return the modified string
		 */
	    public static String trimRight(String txt_str) {
		if ( txt_str.Equals("") ) return "";
		    // Trailing characters with a code below 33 are stripped the same way. A null argument
		    // throws at the Equals call above.
		    while (true) {
			    if ( txt_str.Length == 0 ) return "";
			    int c = txt_str[txt_str.Length - 1];
			    if ( c >= 33 )
				    break;
			    txt_str = txt_str.JavaSubstring(0, txt_str.Length-1);
		    }
		    return txt_str;
	    }
	    
	    /**
	     * Delete left and right spaces of a string
	     * @param txt_str
	     * @return the modified string
	     */
	    public static String trim(String txt_str) {
		    return trimRight(trimLeft(txt_str));
	    }
	    
	    /**
         * Replace a string with an other string into another string
         * @param input
         * @param stringToFind
         * @param stringToInsert
         * @return the modified string
         */
	    public static String replace(String input, String stringToFind, String stringToInsert) {

		  int lastIndex = -1;
		    while (true)
		    {
		    	if ( input.JavaIndexOf(stringToFind, lastIndex) == -1 ) break;
		    	int index = input.JavaIndexOf(stringToFind, lastIndex);
		    	input = input.JavaSubstring(0, index) + stringToInsert + input.JavaSubstring(index+stringToFind.Length,input.Length);
		    	// The search resumes after the inserted text, so text inside stringToInsert is not
		    	// replaced again. Example: replacing "a" with "aa" in "aba" gives "aabaa".
		    	lastIndex = index+stringToInsert.Length;
		    }
		    return input;
	    }
	    
	    /**
	     * Verify if a string contains only lowercase characters
	     * @param text
	     * @return if a string contains only lowercase characters
	     */
	    public static bool isLowercase(String text) {
	    	// True only when every character is a lowercase ASCII letter other than b, d, f, h, i,
	    	// j, k, l and t. Digits, uppercase and other characters give false. An empty string
	    	// gives true.
	    	for (int i=0 ; i < text.Length ; i++)
	    	{
	    		String charac = text[i]+"";
	    		if ( !isAZ09az(charac) ) return false;
	    		if ( charac.Equals("b") || charac.Equals("d")    || charac.Equals("f") || charac.Equals("h") || charac.Equals("i") || charac.Equals("j") || charac.Equals("k") || charac.Equals("l") || charac.Equals("t") ) return false;
	    		// A single digit parses, so digits return false here. Letters throw and fall
	    		// through to the case check.
	    		try
	    		{
	    		  Int32.Parse(charac);
	    		  return false;
	    		} catch(Exception nfe){
	    			// no problem
	    		}
	    		if ( !charac.Equals(charac.ToLower())) return false;
	    	}
	    	return true;
	    }
	    
	    /**
	     * Verify if a string contains characters that must go beyond the baseline
	     * @param text
	     * @return if a string contains characters that must go beyond the baseline
	     */
	    public static bool isUndercase(String text) {
	    	// True when any character is not an ASCII letter or digit, or is one of g, j, p, q, y.
	    	// An empty string gives false.
	    	for (int i=0 ; i < text.Length ; i++)
	    	{
	    		String charac = text[i]+"";
	    		if ( !isAZ09az(charac) ) return true;
	    		if ( charac.Equals("g") || charac.Equals("j") || charac.Equals("p") || charac.Equals("q") || charac.Equals("y") ) return true;
	    	}
	    	return false;
	    }
	    
	    /**
	     * Verify if a char is a letter or a digit
	     * @param c
	     * @return if a char is a letter or a digit
	     */
	    public static bool isAZ09az(String c) {
	       if ( is09(c) || isAZ(c) || isaz(c) ) return true;
	       return false;
	    }
	    
	    /**
	     * Verify if a char is a digit
	     * @param c
	     * @return if a char is a digit
	     */
	    public static bool is09(String c) {
	    	// Only the first character is tested. An empty string throws.
	    	int v = c[0];
	       if ( v >= '0' && v <= '9') return true;
	       return false;
	    }
	    
	    /**
	     * Verify if a char is an uppercase char
	     * @param c
	     * @return if a char is an uppercase char
	     */
	    public static bool isAZ(String c) {
	    	int v = c[0];
	       if ( v >= 'A' && v <= 'Z') return true;
	       return false;
	    }
	    
	    /**
	     * Verify if a char is a lowercase char
	     * @param c
	     * @return if a char is a lowercase char
	     */
	    public static bool isaz(String c) {
	       int v = c[0];
	       if ( v >= 'a' && v <= 'z' ) return true;
	       return false;
	    }
	    
	    /**
	     * Delete a text between two delimiters
	     * @param text
	     * @param begin
	     * @param end
	     * @return the modified text
	     */
		public static String deleteText(String text, String begin, String end){
			// Each span from begin through the next end is removed, both markers included, and the
			// search restarts from the beginning. Example: "a[b]c[d]e" with "[" and "]" gives
			// "ace". A begin with no end after it stops the loop.
			int index = text.JavaIndexOf(begin);
			while (index > -1  )
			{
				int last = text.JavaIndexOf(end, index);
				if ( last == -1 ) break;
				text = text.JavaSubstring(0, index)  + text.JavaSubstring(last+end.Length, text.Length);
				index = text.JavaIndexOf(begin);
			} 
			return text;
		}
		
		/**
		 * Encodes MathML characters for Word
		 * @param text
		 * @return
		 */
		public static String xmlescape(String text){
			// Only < and > are replaced. After a replacement, i skips the inserted entity so its
			// characters are not scanned again. Example: "a<b" becomes "a&lt;b".
			for (int i=0;i<text.Length;i++){
				int x = text[i];
				if ( x == '<'){
					text = text.JavaSubstring(0, i) + "&lt;" + text.JavaSubstring(i+1, text.Length);
					i += 3;
				}
				if ( x == '>')
				{
					text = text.JavaSubstring(0, i) + "&gt;" + text.JavaSubstring(i+1, text.Length);
					i += 3;
				}
			}
			return text;
		}
		
		/// <summary>
		/// Four spaces per level. A level of zero or less gives an empty string.
		/// </summary>
		public static String addTabs(int level) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder("");
			for (int i=0;i<level;i++)
				sb.Append("    ");
			return sb.ToString();
        }
	}
}
