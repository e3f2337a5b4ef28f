/*
 * Rewrites text into preferred forms in two passes. First, each span from '&' to the next ';' goes
 * through changePreferedCode and is spliced back. Second, a per-character pass remaps three code
 * points.
 */
using System;
namespace quaberia.common.dict{
	
	public class DictionaryOmml
	{
		public static String replacePreferedValue(String text)
		{
			int first=-1;
            while (StringEx.JavaIndexOf(text, "&", first) > -1)
            {
                first = StringEx.JavaIndexOf(text, "&", first);
                int second = StringEx.JavaIndexOf(text, ";", first);
                if (second > -1)
                {
                    String entity = StringEx.JavaSubstring(text, first, second + 1);
                    String newEntity = changePreferedCode(entity);
                    text = StringEx.JavaSubstring(text, 0, first) + newEntity + StringEx.JavaSubstring(text, second + 1);
                    // Resumes after the inserted text, so a replacement such as &Verbar; is not
                    // looked up again. An empty replacement leaves first where the following text
                    // now starts.
                    first = first + newEntity.Length;
                }
                else
                    first++;
            }
            String resultText = "";
            // Runs after entity replacement, so it sees only literal characters, never numeric
            // entities. Each UTF-16 unit is mapped on its own.
            for (int i = 0; i < text.Length; i++)
            {
                int hc = text[i];
                if (hc == 0x306)
                    hc = 0x23DD;
                if (hc == 0x2001)
                    hc = 0x20;

                if (hc == 0x303)
                    hc = 0x7e;


                char c = (char)hc;
                resultText += c;
            }
            return resultText;
		}
		
		private static String changePreferedCode(String code)
		{
			// Matches are exact and case-sensitive. Any other span, including plain text that
			// happens to lie between an '&' and a ';', comes back unchanged.
			if(code.Equals("&minus;"))
				return "-";
			if(code.Equals("&mid;"))
				return "|";
			if(code.Equals("&emsp13;"))
				return " ";
			if(code.Equals("&par;"))
				return "&Verbar;";
			if(code.Equals("&#65279;"))
				return "";
			return code;
		}
	}
}
