namespace quaberia.common.dict {
using quaberia.common.mathml;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.implspec;
using System;
using System.Collections;
using System.Collections.Generic;
using java.util;
/** Processes an operator. Defines what can be done with an operator.
 */
public class DictionaryOperators {

    /// <summary>
    /// Semicolon-delimited hex codes. Lookups wrap the code in semicolons so one code cannot match
    /// inside another.
    /// </summary>
    private static String opLikeText = ";2212;B1;2062;2061;B7;2C;2E;2146;2D9;";
    
    public static bool displayLikeText(String c){
		if(c == null || c.Length == 0)return true;
		int uc = c[0];
		// Null, empty, and any character below U+007F display like text.
		if(uc < '\u007f')return true;
		String hex = Dictionary.getHexCodeFromChar(c);
		return opLikeText.IndexOf(";" + hex + ";") > -1;
	}
	
	
	public static List getListOperators(){
		List list = new java.util.ArrayList();
		int index = 0;
		String cs = StaticInfo.operatorsInfo;
		// Entries in operatorsInfo read ";CODE=settings;". Every '=' is taken as an entry
		// boundary, so settings must not contain '='. The key is the text between the preceding
		// ';' and the '='.
		while((index = cs.IndexOf("=", index)) > -1){
			int prev = cs.LastIndexOf(";", index);
			String unid = cs.Substring(prev + 1, index - prev - 1);
			OperatorStyle p = getDefaultStyleForOperator();
			p.setOperator(unid);
			String sets = getSettingsFor(unid);
			p.openFromString(sets);
			list.add(p);
			index++;
		}
		return list;
	}
	
	public static String getAllOperators(){
		StringBuffer buf = new StringBuffer(StaticInfo.operatorsMultiChars);
		int index = 0;
		String cs = StaticInfo.operatorsInfo;
		while((index = cs.IndexOf("=", index)) > -1){
			int prev = cs.LastIndexOf(";", index);
			String unid = cs.Substring(prev + 1, index - prev - 1);
			// Keys containing a space are multi-character sequences and are not added as single
			// characters.
			if(!(unid.IndexOf(" ") > -1)) {
				buf.append(Dictionary.getCharFromHexCode(unid) + ";");		
			}
			index++;
		}
		return buf.toString();
	}
	
	
	/** Returns the style information for a given operator String.
	 * @param  text the operator string 
	 * @return the styleInformation bean
	 */
	public static OperatorStyle getStyleForOperator(String text) {
		OperatorStyle p = getDefaultStyleForOperator();
		
		String unid = "";
		// A multi-character key is the hex codes of its characters joined by single spaces. Text
		// of two or more characters that is not in the multi-character list keeps the plain infix
		// default.
		if(isMultiCharOperator(text)) {
			for(int i=0; i < text.Length; i++) {
				unid = unid + " " + Dictionary.getHexCodeFromText(text, i);
			}
			unid = StringUtil.trim(unid);
		}else if(text.Length == 1) {
			unid = Dictionary.getHexCodeFromText(text,0);
		}
   
		String sets = null;
		if(unid.Length > 0) {
			sets = getSettingsFor(unid);
			if(sets == null) {
				// An unknown code falls back to the settings of its parent operator when one
				// exists.
				unid = DictionaryMathML.getParentOperator(unid);
				if(unid != null) {
					sets = getSettingsFor(unid);
				}
			}   
			if(sets != null) {
				p.openFromString(sets);
			}
		}	
		// These flags are set from the text itself, whatever the dictionary holds.
		p.setIntegral(isIntegral(text));
		p.setInvisible(isInvisible(text));
		p.setAxisOperator(isAxisOperator(text));
        return p; 
	}
	
	private static bool isAxisOperator(String text){
	    if(text == null) return false;
		// A '+' or '-' anywhere in the text makes it an axis operator.
		if(text.IndexOf("+") > -1) return true;
		if(text.IndexOf("-") > -1) return true;
		return false;
	}
	
	public static double getLengthForOperatorSpace(int value, double parentFontSize) {
		String s = "0";
		// A value of n maps to n/18 em; e.g. 3 gives 0.166667em. Values outside 1 to 7 give zero
		// length.
		if(value == 1) {
			s = "0.0555556em";
		}else if(value == 2) {
			s = "0.111111em";
		}else if(value == 3) {
			s = "0.166667em";
		}else if(value == 4) {
			s = "0.222222em";
		}else if(value == 5) {
			s = "0.277778em";
		}else if(value == 6) {
			s = "0.333333em";
		}else if(value == 7) {
			s = "0.388889em";
		}	
		return LengthUtil.getLength(s,parentFontSize);
  }
	
	/** Default settings for a StyleInformation.
	 * @return the default style information
	 */
	public static OperatorStyle getDefaultStyleForOperator() {
		OperatorStyle p = new OperatorStyle();
		p.setForm("infix");
		return p;
    }
    
    public static bool isIntegral(String onlyChar) {
		if((onlyChar == null) || (onlyChar.Length == 0) || (onlyChar.Length > 1)) return false;		
		String unid = Dictionary.getHexCodeFromChar(onlyChar);
		// Only codes of exactly four hex digits can match the list.
		if(unid.Length != 4) {
			return false;
		}
		String integrals = StaticInfo.integrals;
		return (integrals.IndexOf(";"+unid+";") > -1);
  }
	
	private static bool isInvisible(String onlyChar) {
		if((onlyChar == null) || (onlyChar.Length == 0) || (onlyChar.Length > 1)) return false;		
		String unid = Dictionary.getHexCodeFromChar(onlyChar);
		if(unid.Length != 4) {
			return false;
		}
		String invisibles = StaticInfo.invisible;
		return (invisibles.IndexOf(";"+unid+";") > -1);
  }
  
  /** Return the settings given the hex code.
  * @param u hexCode of the char
  * @return the styleInformation bean
  */	
	private static String getSettingsFor(String u) {
		String reference = ";"+u+"=";
		String src = StaticInfo.operatorsInfo;
		int ind = src.IndexOf(reference);
		if(ind > -1) {
			// Each entry must end with ';', since the settings run up to the next one.
			int ind2 = src.IndexOf(";", ind + reference.Length);
			return src.Substring(ind + reference.Length, ind2 - ind - reference.Length);
		}
		return null;
  }

	/** The text is a multichar operator.
	* @param text the tested char
	* @return true if a multichar operator
	*/ 
	public static bool isMultiCharOperator(String text) {
		String unid = StaticInfo.operatorsMultiChars;
		return (unid.IndexOf(";"+text+";") > -1);
	}
	
    /** Returns the width for a given character.
	 * @param  c  the unicode char code
	 * @param  height the height
	 * @return the width for a given character and height
	 */ 
	public static double getWidth(String c, double height) {
		String[] tokens = getTokensForChar(c);
		if (tokens == null) return -1;	
		// The third token is a width/height ratio; e.g. "1/2" at height 10 gives width 5. A part
		// that does not parse counts as 0.
		String[] ratio = tokens[2].Split('/');
		double w = QuabeRiaTransform.getDoubleValue(ratio[0], 0);
		double h = QuabeRiaTransform.getDoubleValue(ratio[1], 0);
		return w / h * height;
    }
  
    /** Returns the height for a given character.
	 * @param  c  the unicode char code
	 * @param  width the width
	 * @return the height for a given character and width
	 */
	public static double getHeight(String c, double width) {
		String[] tokens = getTokensForChar(c);
		if (tokens == null) return -1;	
		String[] ratio = tokens[2].Split('/');
		double w = QuabeRiaTransform.getDoubleValue(ratio[0], 0);
		double h = QuabeRiaTransform.getDoubleValue(ratio[1], 0);
		return h / w * width;
    }
    
      /** Returns true if char is horizontal resizable
       * @param c the unicode char code
	 * @return true if the char is h resizable
	 */
	public static bool isHStretchy(String c) {
		String[] tokens = getTokensForChar(c);
		if (tokens == null) return false;		
		// SB marks a character stretchy in both directions, so it counts here and in isVStretchy.
		return (tokens[1].IndexOf("SH") == 0) || (tokens[1].IndexOf("SB") == 0);
    }
    
      /** Returns true if char is vertical resizable
       * @param c the unicode char code
	 * @return true if the char is v resizable
	 */
	public static bool isVStretchy(String c) {
		String[] tokens = getTokensForChar(c);
		if (tokens == null) return false;		
		return ((tokens[1].IndexOf("SV") == 0) || (tokens[1].IndexOf("SB") == 0));
    }
    
    public static bool hasImplementation(String c) {
		if ((c == null) || (c.Length > 1)) return false;
		String tk = getLine(c);
		if (tk == null) return false;
		return true;
    }

    public static String[] getTokensForChar(String c) {
		if ((c == null) || (c.Length > 1)) return null;
		String tk = getLine(c);
		if (tk == null) return null; 
		String[] tokens = tk.Split(' ');
		// sym and eq entries redirect to the entry whose code is their third token. Only one
		// redirect is followed.
		if ((tokens[1].IndexOf("sym") == 0) || (tokens[1].Equals("eq")) || (tokens[1].IndexOf("eqs") == 0)) {
		  tk = getLineForUnicode(tokens[2]);
		  tokens = tk.Split(' ');
		}
		return tokens;
    }
    
    public static String getLine(String c) {
		return getLineForUnicode(getUnicode(c));
    }
    
    private static String getUnicode(String c) {
		String u = Dictionary.getHexCodeFromChar(c);
		u = replaceSimilar(u);
		// Codes are left-padded to four digits to match the table keys; e.g. "2B" becomes "002B".
		for(int i=u.Length; i<4; i++) {
			u = "0" + u;
		}
		return u;
    }

	private static String replaceSimilar(String hex){
		// These two codes use the drawing entries of 23DF and 23DE.
		if("FE38".Equals(hex)) return "23DF";
		if("FE37".Equals(hex)) return "23DE";		
		return hex;
	}

	public static String getLineForUnicode(String u) {
		int index = -1;	
		String original = StaticInfo.drawOperatorInfo;
		//--get the index and cut until the ';'
		if((index = original.IndexOf(";" + u + " ")) > -1) {
			//--get from ';' until the next ';'
			int ind2 = original.IndexOf(";",index+1);
			// The returned line keeps its leading ';', so the first token is ";CODE". The space
			// after the code in the search stops a shorter code from matching a longer one.
			return original.Substring(index, ind2 - index);
		}
		return null;
	}
	}
}
