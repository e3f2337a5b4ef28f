/*
 * Rule registered as "enc" that rewrites a node's text and every attribute value, replacing each
 * character above 127 with the named entity that DictionaryMathML lists for it.
 */
using System;
using quaberia.common.dict;
using System.Collections.Generic;
using quaberia.implspec;

using java.util;
using String = System.String;
using List = java.util.List;

// Rule for Unicode encoding codification
// The word Encoding signifies that we want to convert
// the unicode characters into the HTML entities


namespace quaberia.conversion.tomathml.rules {
    public class EncodingRule : AbstractRule {

        public EncodingRule() : base("enc", null, null, 0, 0, null) {
        }

        public override void processNode(XML node) {

            bool yEnd = (node.text() != null);
            if (yEnd) {
                // Text is rewritten only when present, while attributes are handled whether or not
                // there is text.
                XMLUtils.xmlSetText(node, convToDefault(node.text()));
            }

            String[] attributes = node.attributes();
            for (int i = 0; i < attributes.Length; i++) {
                XMLUtils.xmlSetAttribute(node, attributes[i], convToDefault(node.attribute(attributes[i])));
            }
        }

        // set the default rep -> for the code string
        private static String convToDefault(String text) {
            String result = "";
            for (int i = 0; i < text.Length; i++) {
                char c = text[i];
                // Works on one UTF-16 unit at a time, so a character outside the Basic
                // Multilingual Plane is looked up as two surrogate halves.
                int numericChar = text[i];
                if (numericChar > 127) {
                    String name = "";

                    List codes = DictionaryMathML.getCodesForNumber(numericChar);
                    if (codes != null && codes.size() > 0) {
                        // The first listed name wins and gives "&name;". A character with no names
                        // is kept as is, and the empty name appended afterwards adds nothing.
                        name = "&" + codes.get(0) + ";";
                    }
                    else {
                        result = result + c;
                    }

                    result += name;
                }
                else {
                    result = result + c;
                }
            }
            return result;
        }


    }
}
