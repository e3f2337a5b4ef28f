/*
 * Models a MathML operator token and resolves each property from two layers: an explicit attribute
 * string set through the setters, or else the OperatorStyle looked up in DictionaryOperators by
 * the operator's text. The lookup runs lazily in loadStyleOperatorInfo and is cached in
 * operatorStyle. copyParentStyle triggers it first, and getLargeop, getMovablelimits and isAccent
 * trigger it again if needed. Boolean attributes are parsed by QuabeRiaTransform.getBooleanValue,
 * and lengths by LengthUtil against the current mathsize. When the operator is large in display
 * style, copyParentStyle enlarges its font and its children's fonts by largeOpMultiplier.
 */
using System;
using System.Collections.Generic;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.implspec;

namespace quaberia.common.mathml.beans
{
    public class OBean : IndentBean
    {
        /// <summary>
        /// Cached dictionary style, null until loadStyleOperatorInfo or setOperatorStyle runs.
        /// setFormOp, getFence, getSeparator, getLspace, getRspace, getStretchy, getSymmetric,
        /// isIntegral and the stretch checks read it without loading it, so they rely on an earlier
        /// load.
        /// </summary>
        private OperatorStyle operatorStyle;
        
        /// <summary>
        /// Length string that LengthUtil.getLength resolves against the current mathsize to give
        /// the enlarged size of a large operator.
        /// </summary>
        private string largeOpMultiplier;

        private string form; //prefix, infix or postfix
        private string fence;
        private string separator;
        private string lspaceS;
        private string rspaceS;
        private string stretchy;
        private string symmetric;
        private string maxsize;
        private string minsize;
        private string largeop;
        private string movablelimits;
        private string accent;

        /// <summary>
        /// Replacement text that updateLinebreakmultchar writes into the operator's single
        /// character.
        /// </summary>
        private string linebreakmultchar;

        public OBean(BaseBean parentBox) : base(parentBox) {
        }

        /// <summary>
        /// The dictionary style is loaded first so it is ready for the getters. The large-operator
        /// check comes after base.copyParentStyle because getLargeop reads the displaystyle the
        /// parent style has just supplied. The resolved size replaces mathsize outright, first on
        /// this bean and then on each direct child, so the text children render at the same
        /// enlarged size.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            loadStyleOperatorInfo();
            base.copyParentStyle(_styleParent);

            if (getLargeop())
            {
                double fontsizeOp = LengthUtil.getLength(largeOpMultiplier, getStyle().getMathsize());
                getStyle().setMathsize(fontsizeOp);

                java.util.List childBoxes = getChildren();
                if (childBoxes != null)
                {
                    for (int i = 0; i < childBoxes.size(); i++)
                    {
                        MathMLBean childBox = (MathMLBean)childBoxes.get(i);
                        childBox.getStyle().setMathsize(fontsizeOp);
                    }
                }
            }
        }

        /// <summary>
        /// Runs at most once per bean, since a non-null operatorStyle returns at once. The text is
        /// used as the lookup key only when the bean's sole child is a TextBean with non-empty
        /// text. No children, several children, a non-text child, empty text or a dictionary miss
        /// all fall back to the default operator style.
        /// </summary>
        private void loadStyleOperatorInfo()
        {
            if (operatorStyle != null)
                return;
            OperatorStyle tmpOperatorStyle = null;
            
            if (getChildren() != null) {
                java.util.List childBoxes = getChildren();
                if (childBoxes.size() == 1) {
                    BaseBean childBox = (BaseBean)childBoxes.get(0);
                    if (childBox is TextBean) {
                        TextBean operatorBean = (TextBean) childBox;
                        string operatorName = operatorBean.getText();
                        if (operatorName.Length > 0) {
                            tmpOperatorStyle = DictionaryOperators.getStyleForOperator(operatorName);
                        }
                    }
                }

            }
            if (tmpOperatorStyle == null) {
                tmpOperatorStyle = DictionaryOperators.getDefaultStyleForOperator();
            }
            setOperatorStyle(tmpOperatorStyle);
        }
        

        public virtual string getFormS()
        {
            return form;
        }

        public virtual string getForm()
        {
            return form;
        }

        public virtual void setForm(string _form)
        {
            this.form = _form;
        }

        /// <summary>
        /// An explicit form attribute wins over the suggested form passed in. Either way the value
        /// is written into the cached OperatorStyle, which must already be loaded.
        /// </summary>
        public virtual void setFormOp(string _form)
        {
            if (form != null)
            {
                operatorStyle.setForm(form);
            }
            else
            {
                operatorStyle.setForm(_form);
            }
        }

        public virtual string getFenceS()
        {
            return fence;
        }

        /// <summary>
        /// An explicit fence string is parsed with false as the fallback argument. When it is
        /// absent, the dictionary value decides. getSeparator, getStretchy and getSymmetric follow
        /// the same pattern.
        /// </summary>
        public virtual bool getFence()
        {
            if (fence != null)
                return QuabeRiaTransform.getBooleanValue(fence, false);
            else
                return operatorStyle.isFence();
        }

        public virtual void setFence(string _fence)
        {
            this.fence = _fence;
        }

        public virtual string getSeparatorS()
        {
            return separator;
        }

        public virtual bool getSeparator()
        {
            if (separator != null)
                return QuabeRiaTransform.getBooleanValue(separator, false);
            else
                return operatorStyle.isSeparator();
        }

        public virtual void setSeparator(string _separator)
        {
            this.separator = _separator;
        }

        public virtual string getLspaceS()
        {
            return lspaceS;
        }

        /// <summary>
        /// An explicit lspace is a length resolved against mathsize. Otherwise the form style's
        /// lspace value is converted by DictionaryOperators, also against mathsize. Both results
        /// are cast to int, dropping any fraction, so 3.9 becomes 3. getRspace mirrors this for the
        /// right side.
        /// </summary>
        public virtual int getLspace()
        {
            if (lspaceS != null)
            {
                return (int)LengthUtil.getLength(lspaceS, getStyle().getMathsize());
            }
            else
            {
                int spaceStyle = operatorStyle.getFormStyle().getLspace();
                return (int)DictionaryOperators.getLengthForOperatorSpace(spaceStyle, getStyle().getMathsize());
            }
        }

        public virtual void setLspace(string _lspace)
        {
            this.lspaceS = _lspace;
        }

        public virtual string getRspaceS()
        {
            return rspaceS;
        }

        public virtual int getRspace()
        {
            if (rspaceS != null)
            {
                return (int)LengthUtil.getLength(rspaceS, getStyle().getMathsize());
            }
            else
            {
                int spaceStyle = operatorStyle.getFormStyle().getRspace();
                return (int)DictionaryOperators.getLengthForOperatorSpace(spaceStyle, getStyle().getMathsize());
            }
        }

        public virtual void setRspace(string _rspace)
        {
            this.rspaceS = _rspace;
        }

        public virtual string getStretchyS()
        {
            return stretchy;
        }

        public virtual bool getStretchy()
        {
            if (stretchy != null)
                return QuabeRiaTransform.getBooleanValue(stretchy, false);
            else
                return operatorStyle.isStretchy();
        }

        public virtual void setStretchy(string _stretchy)
        {
            this.stretchy = _stretchy;
        }

        public virtual string getSymmetricS()
        {
            return symmetric;
        }

        public virtual bool getSymmetric()
        {
            if (symmetric != null)
                return QuabeRiaTransform.getBooleanValue(symmetric, false);
            else
                return operatorStyle.isSymmetric();
        }

        public virtual void setSymmetric(string _symmetric)
        {
            this.symmetric = _symmetric;
        }

        public virtual string getMaxsize()
        {
            return maxsize;
        }

        public virtual void setMaxsize(string _maxsize)
        {
            this.maxsize = _maxsize;
        }

        public virtual string getMinsize()
        {
            return minsize;
        }
        public virtual void setMinsize(string _minsize)
        {
            this.minsize = _minsize;
        }

        public virtual string getLargeopS()
        {
            return largeop;
        }

        /// <summary>
        /// Outside display style the answer is always false, whatever the attribute or dictionary
        /// say, so copyParentStyle never enlarges inline operators. Otherwise an explicit largeop
        /// wins, then the dictionary style, which is loaded here if needed.
        /// </summary>
        public virtual bool getLargeop()
        {
            if (!getStyle().isDisplaystyle())
                return false;
            if (largeop != null)
            {
                return QuabeRiaTransform.getBooleanValue(largeop, false);
            }
            else
            {
                loadStyleOperatorInfo();
                return operatorStyle.isLargeop();
            }
        }

        public virtual void setLargeop(string _largeop)
        {
            this.largeop = _largeop;
        }

        public virtual string getMovablelimitsS()
        {
            return movablelimits;
        }

        /// <summary>
        /// Explicit attribute first, then the dictionary style, loading it if needed. Unlike
        /// getLargeop, display style is not checked here.
        /// </summary>
        public override bool getMovablelimits()
        {
            if (movablelimits != null)
            {
                return QuabeRiaTransform.getBooleanValue(movablelimits, false);
            }
            else
            {
                loadStyleOperatorInfo();
                return operatorStyle.isMovablelimits();
            }
        }

        public virtual void setMovablelimits(string _movablelimits)
        {
            this.movablelimits = _movablelimits;
        }

        /// <summary>
        /// With no accent attribute, the answer is the accent flag of the dictionary style's form
        /// style, loading the style first if needed.
        /// </summary>
        public override bool isAccent()
        {
            if (accent != null) {
                return QuabeRiaTransform.getBooleanValue(accent, false);
            } else {
                loadStyleOperatorInfo();
                return operatorStyle.getFormStyle().isAccent();
            }
        }

        public virtual string getAccentS()
        {
            return accent;
        }

        public virtual string getAccent()
        {
            return accent;
        }

        public virtual void setAccent(string _accent)
        {
            this.accent = _accent;
        }
        

        public virtual OperatorStyle getOperatorStyle()
        {
            return operatorStyle;
        }
        public virtual void setOperatorStyle(OperatorStyle _operatorStyle)
        {
            this.operatorStyle = _operatorStyle;
        }

        public virtual string getLinebreakmultchar()
        {
            return linebreakmultchar;
        }
        public virtual void setLinebreakmultchar(string _linebreakmultchar)
        {
            this.linebreakmultchar = _linebreakmultchar;
        }

        public virtual string getLargeOpMultiplier() {
            return largeOpMultiplier;
        }
        public virtual void setLargeOpMultiplier(string _largeOpMultiplier) {
            this.largeOpMultiplier = _largeOpMultiplier;
        }

        /// <summary>
        /// Three gates apply in order. A maxsize whose integer value is 1 turns stretching off even
        /// when stretchy is true. An explicit stretchy then decides. Otherwise a
        /// dictionary-stretchy operator is checked for vertical stretching by its text. That last
        /// branch casts the first child to TextBean, so it expects the single-text-child shape that
        /// loadStyleOperatorInfo looks for.
        /// </summary>
        public virtual bool isVerticalStretchy()
        {
            if (maxsize != null){
                int maxSizeInt = QuabeRiaTransform.getIntegerValue(maxsize, 1);
                if (maxSizeInt == 1)
                    return false;
            }

            if (stretchy != null)
            {
                return QuabeRiaTransform.getBooleanValue(stretchy, false);
            }
            else if (operatorStyle.isStretchy())
            {
                // The multi-bar sequences are swapped for a single character built from a
                // character reference, so the dictionary lookup receives one character.
                // isHorizontalStretchy does the same before isHStretchy.
                TextBean operatorBean = (TextBean)getChildren().get(0);
                string operatorName = operatorBean.getText();
                if (operatorName.Equals("|||")) {
                    operatorName = DictionaryMathML.convertToChars("&#x2980;");
                } else if (operatorName.Equals("||")) {
                    operatorName = DictionaryMathML.convertToChars("&#x2016;");
                }
                return DictionaryOperators.isVStretchy(operatorName);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same gates as isVerticalStretchy but ending in the horizontal dictionary check, so one
        /// operator can report stretching in both directions.
        /// </summary>
        public virtual bool isHorizontalStretchy()
        {
            if (maxsize != null){
                int maxSizeInt = QuabeRiaTransform.getIntegerValue(maxsize, 1);
                if (maxSizeInt == 1)
                    return false;
            }

            if (stretchy != null)
            {
                return QuabeRiaTransform.getBooleanValue(stretchy, false);
            }
            else if (operatorStyle.isStretchy())
            {
                TextBean operatorBean = (TextBean) getChildren().get(0);
                string operatorName = operatorBean.getText();
                if (operatorName.Equals("|||")) {
                    operatorName = DictionaryMathML.convertToChars("&#x2980;");
                } else if (operatorName.Equals("||")) {
                    operatorName = DictionaryMathML.convertToChars("&#x2016;");
                }
                return DictionaryOperators.isHStretchy(operatorName);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies this class's attribute strings field by field into a new bean under the same
        /// parent. Everything else, including inherited attributes, is left to copyAttributes.
        /// operatorStyle is not among the fields assigned here.
        /// </summary>
        public OBean clone()
    {
        OBean copyBox = new OBean(getParentBean());

        copyBox.largeOpMultiplier = largeOpMultiplier;
        
        copyBox.form = form;
        copyBox.fence = fence;
        copyBox.separator = separator;
        copyBox.lspaceS = lspaceS;
        copyBox.rspaceS = rspaceS;
        copyBox.stretchy = stretchy;
        copyBox.symmetric = symmetric;
        copyBox.maxsize = maxsize;
        copyBox.minsize = minsize;
        copyBox.largeop = largeop;
        copyBox.movablelimits = movablelimits;
        copyBox.accent = accent;
        
        copyBox.linebreakmultchar = linebreakmultchar;
        
        copyAttributes(copyBox);
        return copyBox;
    }

        /// <summary>
        /// Acts only when linebreakmultchar is set and the bean holds exactly one TextBean whose
        /// text is a single character with hex code 2062. That character is then replaced by
        /// linebreakmultchar. RowBean.addChild calls this just before placing the operator at a
        /// line break.
        /// </summary>
        public virtual void updateLinebreakmultchar()
        {
            if (linebreakmultchar != null)
            {
                if (getChildren() != null)
                {
                    java.util.List childBoxes = getChildren();
                    if (childBoxes.size() == 1)
                    {
                        BaseBean childBox = (BaseBean)childBoxes.get(0);
                        if (childBox is TextBean)
                        {
                            TextBean textBean = (TextBean)childBox;
                            string text = textBean.getText();
                            if (text.Length == 1 && "2062".Equals(Dictionary.getHexCodeFromChar(text)))
                            {
                                textBean.setText(linebreakmultchar);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the cached style directly, so operatorStyle must already be loaded, as
        /// copyParentStyle does.
        /// </summary>
        public virtual bool isIntegral()
        {
            return getOperatorStyle().isIntegral();
        }
    }
}
