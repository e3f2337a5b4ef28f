/*
 * Holds the layout flags of one MathML operator and a list of per-form spacing entries, and
 * converts them to and from a compact text code. saveToString packs six flags into a two-character
 * code and then appends each form entry's own saved text. openFromString reverses this: it reads
 * the flags first and then the rest in six-character chunks. setForm cuts the entry list down to
 * the entry for the requested form, falling back to the infix entry, and getFormStyle, getLspace,
 * getRspace and isStretchy then read the first entry. setLspace, setRspace, setAccent and
 * setStretchy write to every entry, creating one when the list is empty.
 */
using System;
using System.Collections.Generic;
using quaberia.common.mathml;

namespace quaberia.common.mathml
{
	public class OperatorStyle
	{
		private bool fence = false;
		private bool largeop = false;
		private bool movablelimits = false;
		private bool separator = false;
		private bool symmetric = false;
		private bool linebreakAfter = false;
		private bool axisOperator = false;
		private bool integral = false;
		private bool invisible = false;
		/// <summary>
		/// Entries are cast to OperatorFormStyle wherever they are read, so storing anything else
		/// here makes those casts throw InvalidCastException. The first entry is treated as the
		/// current form by getForm and getFormStyle.
		/// </summary>
		private List<object> spaces = new List<object>();
		private string _operator;
		
		
		/// <summary>
		/// The bits are fence 0x01, largeop 0x02, movablelimits 0x04, separator 0x08, symmetric
		/// 0x10 and linebreakAfter 0x20. integral, invisible, axisOperator and the operator text
		/// are not written. For example, with fence and symmetric set the code is 0x01 | 0x10 =
		/// 0x11, which is turned into text and upper-cased before the entries are appended.
		/// </summary>
		public virtual string saveToString()
		{
			int code = 0;
			bool val;
			
			val = !fence;
			if (!val)
				code = code | 0x01;
			val = !largeop;
			if (!val)
				code = code | 0x02;
			val = !movablelimits;
			if (!val)
				code = code | 0x04;
			val = !separator;
			if (!val)
				code = code | 0x08;
			val = !symmetric;
			if (!val)
				code = code | 0x10;
			val = !linebreakAfter;
			if (!val)
				code = code | 0x20;

			string s = quaberia.implspec.QuabeRiaTransform.getHexCodeFromInt(code).ToUpper();
			// A one-character result, as for 0x02 alone, gets a leading zero, so openFromString
			// finds all the flags in the first two characters it reads.
			val = s.Length >= 2;
			if (!val)
				s = "0" + s;

			// saves all spaces
			for (int i = 0; i < spaces.Count; i++)
			{
				OperatorFormStyle o = (OperatorFormStyle) spaces[i];
				s += o.saveToString();
			}
			return s;
		}
		
		/// <summary>
		/// Text shorter than two characters returns at once and leaves every field and the entry
		/// list untouched. Otherwise each of the six flags is overwritten from its bit, so a flag
		/// whose bit is clear becomes false. integral, invisible and axisOperator keep their
		/// current values.
		/// </summary>
		public virtual void openFromString(string _code)
		{
			bool val;
			
			val = (_code.Length >= 2);
			if (!val)
				return;
			var code = _code.Substring(0, 2);
			
			var c = quaberia.common.dict.Dictionary.getIntFromHexCode(code);
			val = (c & (0x01)) != 0;
			if (!val)
			{
				fence = false;
			}
			else
			{
				fence = true;
			}
			
			val = (c & (0x02)) != 0;
			if (!val)
			{
				largeop = false;
			}
			else
			{
				largeop = true;
			}
			
			val = (c & (0x04)) != 0;
			if (!val)
			{
				movablelimits = false;
			}
			else
			{
				movablelimits = true;
			}
			
			val = (c & (0x08)) != 0;
			if (!val)
			{
				separator = false;
			}
			else
			{
				separator = true;
			}
			
			val = (c & (0x10)) != 0;
			if (!val)
			{
				symmetric = false;
			}
			else
			{
				symmetric = true;
			}
			
			val = (c & (0x20)) != 0;
			if (!val)
			{
				linebreakAfter = false;
			}
			else
			{
				linebreakAfter = true;
			}
			
			// gets all spaces
			spaces.Clear();
			// The old entries have just been cleared, so the list ends up holding only what this
			// text describes. Each entry takes six characters, and a trailing remainder of five or
			// fewer is dropped; for example, ten characters after the flags yield one entry and
			// four ignored characters.
			_code = _code.Substring(2, _code.Length - 2);
			while (_code.Length > 5)
			{
				OperatorFormStyle o = new OperatorFormStyle();
				o.openFromString(_code.Substring(0, 6)); // from 0 to 5
				spaces.Add(o);
				_code = _code.Substring(6, _code.Length - 6); // from 6 to end
			}
		}

        // getters and setters

        public virtual bool isLinebreakAfter()
        {
            return linebreakAfter;
        }

        public virtual void setLinebreakAfter(bool _linebreakAfter)
        {
            linebreakAfter = _linebreakAfter;
        }

        public virtual bool isFence()
        {
            return fence;
        }

        public virtual void setFence(bool _fence)
        {
            fence = _fence;
        }

        public virtual bool isLargeop()
        {
            return largeop;
        }

        public virtual void setLargeop(bool _largeop)
        {
            largeop = _largeop;
        }

        public virtual bool isMovablelimits()
        {
            return movablelimits;
        }

        public virtual void setMovablelimits(bool _movablelimits)
        {
            movablelimits = _movablelimits;
        }

        public virtual bool isSeparator()
        {
            return separator;
        }

        public virtual void setSeparator(bool _separator)
        {
            separator = _separator;
        }

        public virtual bool isSymmetric()
        {
            return symmetric;
        }

        public virtual void setSymmetric(bool _symmetric)
        {
            symmetric = _symmetric;
        }

        public virtual bool isIntegral()
        {
            return integral;
        }

        public virtual void setIntegral(bool _integral)
        {
            integral = _integral;
        }

        public virtual bool isInvisible()
        {
            return invisible;
        }
        public virtual void setInvisible(bool _invisible)
        {
            invisible = _invisible;
        }

        public virtual List<object> getSpaces()
        {
            return spaces;
        }
        public virtual void setSpaces(List<object> _spaces)
        {
            spaces = _spaces;
        }

        /// <summary>
        /// Maps the MathML form name to p, i or o and keeps at most one entry: the one whose form
        /// matches (the last such if several do), otherwise the infix entry. For example, entries
        /// for i and p with "postfix" leave only the i entry, so getForm then reports "infix". If
        /// there are entries but neither a match nor an infix one, the list is left as it was. Only
        /// an empty list gets a new entry, carrying the short form, which is null for an unknown
        /// name.
        /// </summary>
        public virtual void setForm(string _form)
        {
            //remember both infix and _form (prefix or postfix)
            string shortForm = getShortForm(_form);
            //if there are operatorformstyles...
            if (spaces.Count > 0)
            {
                OperatorFormStyle old1 = null;
                OperatorFormStyle old2 = null;

                for (int i = 0; i < spaces.Count; i++)
                {
                    OperatorFormStyle ofs = (OperatorFormStyle) spaces[i];
                    if (ofs.getForm().Equals(shortForm))
                    {
                        //remember _form (prefix or postfix)
                        old1 = ofs;
                    }
                    else
                        if (ofs.getForm().Equals("i"))
                        {
                            //remember infix
                            old2 = ofs;
                        }
                }
                // if found prefix or postfix key
                if (old1 != null)
                {
                    spaces.Clear();
                    //re-add old _form
                    spaces.Add(old1);
                }
                else
                {
                    //found "i" but no key
                    if (old2 != null)
                    {
                        spaces.Clear();
                        // keep the infix values
                        spaces.Add(old2);
                    }
                }
            }
            //add _form
            if (spaces.Count == 0)
            {
                OperatorFormStyle ofs = new OperatorFormStyle();
                ofs.setForm(shortForm);
                spaces.Add(ofs);
            }
        }

        /// <summary>
        /// Any other name, including null, maps to null.
        /// </summary>
        private string getShortForm(string _form)
        {
            if ("prefix".Equals(_form))
                return "p";
            else if ("infix".Equals(_form))
                    return "i";
            else if ("postfix".Equals(_form))
                    return "o";
            return null;
        }

        /// <summary>
        /// Returns the long name of the first entry's form, or null when there are no entries or
        /// the short code is not p, i or o.
        /// </summary>
        public virtual string getForm()
        {
            if (spaces.Count == 0)
                return null;
            OperatorFormStyle ofs = (OperatorFormStyle) spaces[0];
            return getLongForm(ofs.getForm());
        }
        public virtual OperatorFormStyle getFormStyle()
        {
            if (spaces.Count == 0)
                return null;
            return (OperatorFormStyle) spaces[0];
        }

        private string getLongForm(string _form)
        {
            if ("p".Equals(_form))
                return "prefix";
            else if ("i".Equals(_form))
                    return "infix";
            else if ("o".Equals(_form))
                    return "postfix";
            return null;
        }

        /// <summary>
        /// With no entries, one is created with no form set before the value is written. Otherwise
        /// every existing entry receives the same left space, not only the current form's.
        /// setRspace, setAccent and setStretchy follow the same pattern.
        /// </summary>
        public virtual void setLspace(int _lspace)
        {
            OperatorFormStyle ofs;
            if (spaces.Count == 0)
            {
                ofs = new OperatorFormStyle();
                spaces.Add(ofs);
            }
            for (int i = 0; i < spaces.Count; i++)
            {
                ofs = (OperatorFormStyle) spaces[i];
                ofs.setLspace(_lspace);
            }
        }

        public virtual void setRspace(int _rspace)
        {
            OperatorFormStyle ofs;
            if (spaces.Count == 0)
            {
                ofs = new OperatorFormStyle();
                spaces.Add(ofs);
            }
            for (int i = 0; i < spaces.Count; i++)
            {
                ofs = (OperatorFormStyle) spaces[i];
                ofs.setRspace(_rspace);
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive text "true" sets the flag; "TRUE", null or any other
        /// value clears it. The other String setters, setAccent and setStretchy parse their
        /// argument the same way.
        /// </summary>
        public virtual void setFenceString(string _fence)
        {
            fence = "true".Equals(_fence);
        }

        public virtual void setSeparatorString(string _separator)
        {
            separator = "true".Equals(_separator);
        }

        public virtual void setAccent(string _accent)
        {
            OperatorFormStyle ofs;
            if (spaces.Count == 0)
            {
                ofs = new OperatorFormStyle();
                spaces.Add(ofs);
            }
            for (int i = 0; i < spaces.Count; i++)
            {
                ofs = (OperatorFormStyle) spaces[i];
                ofs.setAccent("true".Equals(_accent));
            }
        }

        public virtual void setStretchy(string _stretchy)
        {
            OperatorFormStyle ofs;
            if (spaces.Count == 0)
            {
                ofs = new OperatorFormStyle();
                spaces.Add(ofs);
            }
            for (int i = 0; i < spaces.Count; i++)
            {
                ofs = (OperatorFormStyle) spaces[i];
                ofs.setStretchy("true".Equals(_stretchy));
            }
        }

        public virtual void setSymmetricString(string _symmetric)
        {
            symmetric = "true".Equals(_symmetric);
        }

        public virtual void setLargeopString(string _largeop)
        {
            largeop = "true".Equals(_largeop);
        }

        public virtual void setMovablelimitsString(string _movablelimits)
        {
            movablelimits = "true".Equals(_movablelimits);
        }

        public virtual string getOperator()
        {
            return _operator;
        }

        public virtual void setOperator(string op)
        {
            _operator = op;
        }

        /// <summary>
        /// Falls back to 5 when there is no entry; getRspace does the same, and isStretchy falls
        /// back to false.
        /// </summary>
        public virtual int getLspace()
        {
            OperatorFormStyle ofs = getFormStyle();
            if (ofs == null)
                return 5;
            return ofs.getLspace();
        }

        public virtual int getRspace()
        {
            OperatorFormStyle ofs = getFormStyle();
            if (ofs == null)
                return 5;
            return ofs.getRspace();
        }

        public virtual bool isStretchy()
        {
            OperatorFormStyle ofs = getFormStyle();
            if (ofs == null)
                return false;
            return ofs.isStretchy();
        }
        public virtual bool getIsAxisOperator()
        {
            return axisOperator;
        }
        public virtual void setAxisOperator(bool _isAxisOperator)
        {
            axisOperator = _isAxisOperator;
        }
    }
}
