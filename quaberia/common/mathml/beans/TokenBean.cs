/*
 * Normalises the text children of a token element around the inherited style copy. Before styling,
 * adjacent TextBeans are merged into one. After styling, each TextBean is re-split into runs that
 * share a mathvariant, with characters remapped by DictionaryMathMLFonts and each run stored as
 * its own TextBean carrying a mathvariant attribute. The split must follow base.copyParentStyle
 * because it reads the mathvariant from the style just inherited.
 */
using System;
using System.Collections.Generic;
using quaberia.implspec;
using quaberia.common.dict;

namespace quaberia.common.mathml.beans
{
    public class TokenBean : MathMLBean
    {
        public TokenBean(BaseBean parentBox) : base(parentBox) {
        }

        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            compactTextChildren();
            base.copyParentStyle(_styleParent);
            splitTextForFonts();
        }

        /// <summary>
        /// Example: children Text(a), Text(b), Text(c) become Text(abc). After a merge, i is
        /// stepped back so the merged bean is compared with its new neighbour. The loop bound is
        /// re-read on every pass because the list shrinks.
        /// </summary>
        private void compactTextChildren() {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null) {
                for (int i = 0; i < childBoxes.size() - 1; i++)
                {
                    MathMLBean childBox = (MathMLBean)childBoxes.get(i);
                    MathMLBean nextBox = (MathMLBean)childBoxes.get(i+1);
                    if (childBox is TextBean && nextBox is TextBean) {

                        TextBean tmpBox = (TextBean) childBox;
                        TextBean tmpNextBox = (TextBean) nextBox;
                        tmpBox.setText(tmpBox.getText() + tmpNextBox.getText());

                        childBoxes.remove(i+1);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// The first run overwrites the original bean's text and mathvariant. Later runs are
        /// inserted right after it at j+1, j+2 and so on, and j skips past them so they are not
        /// split again. An empty text yields no runs and is left unchanged.
        /// </summary>
        private void splitTextForFonts() {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null) {
                for(int j=0; j<childBoxes.size(); j++)
                {
                    MathMLBean childBox = (MathMLBean)childBoxes.get(j);
                    if (childBox is TextBean) {
                        TextBean textBean = (TextBean) childBox;

                        java.util.List textBeans = getListOfTextBean(textBean);
                        if (textBeans.size() > 0) {
                            for(int i=1; i<textBeans.size(); i++)
                            {
                                TextBean newTextBean = (TextBean)textBeans.get(i);
                                addIndexChild(newTextBean,j+i);
                            }
                            TextBean firstOfTextBeans = (TextBean)textBeans.get(0);
                            textBean.setText(firstOfTextBeans.getText());
                            textBean.setAttribute("mathvariant",firstOfTextBeans.getAttribute("mathvariant"));
                            if (textBeans.size() > 1) {
                                childBoxes = getChildren();
                                j += textBeans.size() - 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A mapped character comes back as a string split at its first colon: the variant is
        /// before it and the replacement text after it. An unmapped character keeps the style's
        /// variant. A run closes whenever the variant changes. So two unmapped characters followed
        /// by one mapped to another variant give two runs.
        /// </summary>
        private java.util.List getListOfTextBean(TextBean textBean) {
            java.util.List splitTexts = new java.util.ArrayList();
            string currentMathvariant = textBean.getStyle().getMathvariant();
            
            string tokenText = textBean.getText();
            string lastText = "";
            for(int i=0; i<tokenText.Length;i++)
            {
                int character = tokenText[i];
                string mathML = string.Concat((char)character);
                string mathvariant = null;
                string uniCodeChar = DictionaryMathMLFonts.changeChar(character);
                if (uniCodeChar != null) {
                    mathvariant = uniCodeChar.Substring(0, uniCodeChar.IndexOf(":"));
                    mathML = uniCodeChar.Substring(uniCodeChar.IndexOf(":")+1, uniCodeChar.Length - uniCodeChar.IndexOf(":")-1);
                } else {
                    mathvariant = textBean.getStyle().getMathvariant();
                }
                
                if (lastText.Length > 0) {
                    if (!mathvariant.Equals(currentMathvariant)) {
                        splitTexts.add(createTextBeanForText(lastText, currentMathvariant, textBean));
                        lastText = "";
                    }
                }
                currentMathvariant = mathvariant;
                lastText = lastText + mathML;

            }
            if (lastText.Length > 0) {
                        splitTexts.add(createTextBeanForText(lastText, currentMathvariant, textBean));
            }
            return splitTexts;
        }

        /// <summary>
        /// Each run copies all attributes of the source bean and then overrides mathvariant, so
        /// other attributes survive the split.
        /// </summary>
        private TextBean createTextBeanForText(string lastText, string oldMathvariant, TextBean textBean) {

            TextBean tmpTextBean = new TextBean(textBean.getParentBean());
            textBean.copyAttributes(tmpTextBean);
            tmpTextBean.setAttribute("mathvariant",oldMathvariant);
            tmpTextBean.setText(lastText);
            
            return tmpTextBean;
        }

        /// <summary>
        /// Returns the text of the first TextBean child only, ignoring any later ones, or an empty
        /// string when there is none.
        /// </summary>
        public virtual string getText()
        {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null) {
                for (int i = 0; i < childBoxes.size(); i++)
                {
                    MathMLBean childBox = (MathMLBean)childBoxes.get(i);
                    if (childBox is TextBean) {
                        TextBean textBean = (TextBean) childBox;
                        return textBean.getText();
                    }
                }
            }
            return "";
        }
    }
}
