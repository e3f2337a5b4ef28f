/*
 * Stores how a math operator is drawn (a one-character form, left and right spacing, a priority,
 * and accent and stretchy flags) and converts it to and from a compact six-character code.
 * saveToString writes the fields in a fixed order and openFromString reads them back by position,
 * so the two must agree on the layout: form, lspace, rspace, two priority digits, then one flag
 * digit.
 */
using System;
using quaberia.common.dict;
using quaberia.implspec;

namespace quaberia.common.mathml {
    public class OperatorFormStyle {

        private String form = "p";
        private int lspace = 5;
        private int rspace = 5;
        private int priority = 0;
        private bool accent = false;
        private bool stretchy = false;

        public virtual String saveToString() {
            // Form and both spacings are joined with no separator, so the code stays six
            // characters and reopens correctly only while form is one character and each spacing
            // is a single digit from 0 to 9.
            String result = form + lspace + rspace;

            int pr = priority;
            bool roman = pr >= 10;
            // Pads priorities below 10 to two digits, and a priority of 100 or more would lengthen
            // the code. Example: form "p", spacings 5 and 5, priority 3, accent on and stretchy
            // off give "p55031".
            if (!roman) {
                result += "0";
            }
            result += priority;

            int bits = 0;
            if (accent == true) bits |= 1;
            if (stretchy == true) bits |= 2;
            // The flag digit runs from 0 to 3, with bit 1 for accent and bit 2 for stretchy.
            result += bits;

            return result;
        }

        public virtual void openFromString(String code) {
            // A code that is not exactly six characters long is ignored and leaves every field as
            // it was.
            bool yEnd = code.Length == 6;
            if (!yEnd) return;
            form = code.JavaSubstring(0, 1);
            String a = code.JavaSubstring(1, 2);
            lspace = QuabeRiaTransform.getIntegerValue(a, 0);
            String b = code.JavaSubstring(2, 3);
            rspace = QuabeRiaTransform.getIntegerValue(b, 0);

            String c = code.JavaSubstring(3, 5);
            priority = QuabeRiaTransform.getIntegerValue(c, 0);

            String d = code.JavaSubstring(5, 6);

            // The flag character is decoded as hex, so the digits 0 to 3 written by saveToString
            // map back to the same two bits.
            int bits = Dictionary.getIntFromHexCode(d);
            yEnd = (bits & 1) != 0;
            if (!yEnd) {
                accent = false;
            }
            else {
                accent = true;
            }

            yEnd = (bits & 2) != 0;
            if (!yEnd) {
                stretchy = false;
            }
            else {
                stretchy = true;
            }
        }

        public virtual String getForm() { return form; }

        public virtual void setForm(String _form) {
            form = _form;
        }

        public virtual int getLspace() { return lspace; }

        public virtual void setLspace(int _lspace) {
            lspace = _lspace;
        }

        public virtual int getRspace() { return rspace; }

        public virtual void setRspace(int _rspace) {
            rspace = _rspace;
        }

        public virtual int getPriority() { return priority; }

        public virtual void setPriority(int _priority) {
            priority = _priority;
        }

        public virtual bool isAccent() { return accent; }

        public virtual void setAccent(bool _accent) {
            accent = _accent;
        }

        public virtual bool isStretchy() { return stretchy; }

        public virtual void setStretchy(bool _stretchy) {
            stretchy = _stretchy;
        }
    }
}
