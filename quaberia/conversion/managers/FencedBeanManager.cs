/*
 * Converts a fenced MathML bean to LaTeX and to OMML, and rewrites a two-child binom XML node into
 * a matrix with a newline between its two parts. Both bean conversions first call removeFences to
 * strip the fence operators the renderer added, so each should run once per bean and before
 * anything reads the children. The LaTeX path then rewrites single non-ASCII fence characters into
 * entity form. It then tries, in order, a binomial from a two-row table, a binomial from a
 * zero-thickness fraction, and a matrix environment chosen by the fence pair and column alignment.
 * Anything else becomes a general \left...\right group built from the children and their
 * separators.
 */
using System;
using java.util;
using quaberia.common;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.implspec;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers
{
  public class FencedBeanManager : BaseManager
  {
    public static string processToLatex(FencedBean bean, LatexDefaultStyle lStyle)
    {
      // Strips the fence operators first, so the binom and matrix checks below see the table or
      // fraction as the only child.
      removeFences(bean);
      // The fences must be turned into entity form before any comparison below. Otherwise a
      // non-ASCII fence never matches "&Verbar;".
      bean.setOpen(changeCharToLatexCode(bean.getOpen()));
      bean.setClose(changeCharToLatexCode(bean.getClose()));
      // A table with two rows of one cell each, with round fences or none, becomes \binom. The
      // first cell of each row gives the top and the bottom.
      if (isBinom(bean))
      {
        string top = LatexDispatch.process(getElementFromTable(bean, 0), lStyle).Trim();
        string bottom = LatexDispatch.process(getElementFromTable(bean, 1), lStyle).Trim();
        return "\\binom{" + top + "}{" + bottom + "}";
      }
      // A lone fraction whose linethickness is exactly the string "0" is also written as a
      // binomial. Any other string, such as "0pt", falls through to the later cases.
      if (isBinomFrac(bean))
      {
        string top = LatexDispatch.process(getElementFromFrac(bean, 0), lStyle).Trim();
        string bottom = LatexDispatch.process(getElementFromFrac(bean, 1), lStyle).Trim();
        return "\\binom{" + top + "}{" + bottom + "}";
      }
      // Matrix environments are used only when the static generateArraysForMatrix switch is off
      // and the single child is a table. An empty align string selects the plain environments; any
      // other selects cases or the starred forms.
      if (bean.getChildren().size() == 1 && !ConvertFromMathMLToLatex.generateArraysForMatrix)
      {
        MathMLBean mathMLBean = (MathMLBean) bean.getChildren().get(0);
        if (mathMLBean is TableBean)
        {
          TableBean tableBean = (TableBean) mathMLBean;
          string align = TableBeanManager.displayAlignTag(tableBean);
          if (align.Equals(""))
          {
            if (bean.getOpen().Equals("(") && bean.getClose().Equals(")"))
            {
              // getParentBean must return a MathMLBean here, or the cast throws.
              double parentMathsize = ((MathMLBean) bean.getParentBean()).getStyle().getMathsize();
              double mathsize = bean.getStyle().getMathsize();
              // A mathsize from 45% to 55% of the parent's, inclusive, picks smallmatrix. With a
              // parent of 10, a mathsize of 5 gives smallmatrix and 6 gives pmatrix.
              if (mathsize <= parentMathsize * 0.55 && mathsize >= parentMathsize * 0.45)
                return "\\begin{smallmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{smallmatrix}";
              return "\\begin{pmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{pmatrix}";
            }
            if (bean.getOpen().Equals("[") && bean.getClose().Equals("]"))
              return "\\begin{bmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{bmatrix}";
            if (bean.getOpen().Equals("{") && bean.getClose().Equals("}"))
              return "\\begin{Bmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{Bmatrix}";
            if (bean.getOpen().Equals("|") && bean.getClose().Equals("|"))
              return "\\begin{vmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{vmatrix}";
            if (bean.getOpen().Equals("&Verbar;") && bean.getClose().Equals("&Verbar;"))
              return "\\begin{Vmatrix}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{Vmatrix}";
          }
          else
          {
            if (isCasesAlign(align))
            {
              // Cases needs an opening brace and no closing fence. With any other fences, a
              // cases-style align falls through to the \left...\right form at the end.
              if (bean.getOpen().Equals("{") && bean.getClose().Equals(""))
                return "\\begin{cases}" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{cases}";
            }
            else if (sameValueForColumn(align))
            {
              // align[1] is the shared column alignment letter, passed as the starred environment's
              // option.
              if (bean.getOpen().Equals("(") && bean.getClose().Equals(")"))
                return "\\begin{pmatrix*}[" + align[1] + "]" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{pmatrix*}";
              if (bean.getOpen().Equals("[") && bean.getClose().Equals("]"))
                return "\\begin{bmatrix*}[" + align[1] + "]" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{bmatrix*}";
              if (bean.getOpen().Equals("{") && bean.getClose().Equals("}"))
                return "\\begin{Bmatrix*}[" + align[1] + "]" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{Bmatrix*}";
              if (bean.getOpen().Equals("|") && bean.getClose().Equals("|"))
                return "\\begin{vmatrix*}[" + align[1] + "]" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{vmatrix*}";
              if (bean.getOpen().Equals("&Verbar;") && bean.getClose().Equals("&Verbar;"))
                return "\\begin{Vmatrix*}[" + align[1] + "]" + TableBeanManager.buildTable(tableBean, lStyle) + "\\end{Vmatrix*}";
            }
          }
        }
      }
      // This is the fallback for everything not matched above, including table aligns that are
      // neither cases-style nor uniform. getFence maps each side and gives "." for a missing
      // fence, so \left and \right always appear as a pair.
      return "\\left" + getFence(bean.getOpen()) + processChildren(bean, lStyle) + "\\right" + getFence(bean.getClose());
    }

    /// <summary>
    /// FencedBean.copyParentStyle adds the fences, for the renderer, as operators without an id at
    /// the start of the first row and the end of the last one (or as the only children). The
    /// conversions write them from open and close, so they are taken out here, once.
    /// </summary>
    private static void removeFences(FencedBean bean)
    {
      java.util.List children = bean.getChildren();
      // If the first child is not a RowLineBean, the children form one flat row, and its last and
      // first items are the candidates. Otherwise the children are rows, and the fences sit at the
      // end of the last row and the start of the first. The list must not be empty, since get(0)
      // is called unconditionally.
      if (!(children.get(0) is RowLineBean))
      {
        removeFence(children, children.size() - 1);
        removeFence(children, 0);
        return;
      }
      java.util.List last = ((MathMLBean) children.get(children.size() - 1)).getChildren();
      removeFence(last, last.size() - 1);
      removeFence(((MathMLBean) children.get(0)).getChildren(), 0);
    }

    private static void removeFence(java.util.List row, int index)
    {
      // The index >= 0 test covers an empty row, where size()-1 is -1. Only OBeans without an id
      // are removed, so an operator that carries an id is kept.
      if (index >= 0 && row.get(index) is OBean && ((OBean) row.get(index)).getId() == null)
        row.remove(index);
    }

    private static string processChildren(FencedBean bean, LatexDefaultStyle lStyle)
    {
      java.util.List children = bean.getChildren();
      if (children == null || children.size() == 0)
        return "";
      // Children are rendered in math mode when the bean's mathvariant is italic or the caller is
      // already in math mode. The flag is set on the clone, not on lStyle.
      bool mathMode = MathMLStyle.isItalic(bean.getStyle().getMathvariant()) || lStyle.isMathMode();
      LatexDefaultStyle childStyle = lStyle.clone();
      childStyle.setMathMode(mathMode);
      java.util.StringBuffer stringBuffer = new java.util.StringBuffer("");
      for (int index = 0; index < children.size(); ++index)
      {
        MathMLBean mathMLBean = (MathMLBean) children.get(index);
        stringBuffer.append(LatexDispatch.process(mathMLBean, childStyle));
        if (index < children.size() - 1)
        {
          // A separator is placed only between neighbouring children, padded with spaces; none
          // follows the last child.
          stringBuffer.append(" " + getSeparatorFor(bean, index) + " ");
        }
      }
      // Italic content reached from text mode is wrapped in $...$ after cleanupForMathMode,
      // because the children were produced under the math-mode clone.
      if (!lStyle.isMathMode() && MathMLStyle.isItalic(bean.getStyle().getMathvariant()))
      {
        return "$" + LatexDispatch.cleanupForMathMode(StringUtil.trim(stringBuffer.toString())) + "$";
      }
      return StringUtil.trim(stringBuffer.toString());
    }

    private static string getSeparatorFor(FencedBean bean, int index)
    {
      // With no separators attribute, a comma goes between every pair. An attribute that is empty
      // after trimming and removing spaces gives no separator. Otherwise gap i uses character i,
      // and the last character repeats once the characters run out: ", ;" becomes ",;", so gaps 0,
      // 1 and 2 get ",", ";" and ";".
      if (bean.getSeparators() == null)
        return ",";
      string text = StringUtil.replace(StringUtil.trim(bean.getSeparators()), " ", "");
      if (text.Length == 0)
        return "";
      if (index < text.Length)
        return text[index].ToString();
      return text[text.Length - 1].ToString();
    }

    /// <summary>
    /// Checks that every character from index 1 up to the one before the last equals align[1]; the
    /// first and last characters are never compared. For "XaaaY" it returns true, and 'a' becomes
    /// the environment option. A two-character string has no inner range and returns true.
    /// </summary>
    private static bool sameValueForColumn(string align)
    {
      if (align.Length < 2)
        return false;
      char ch = align[1];
      for (int index = 1; index < align.Length - 1; ++index)
      {
        if (align[index] != ch)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Needs at least four characters, so at least two inner ones. Every character except the first
    /// and last must have code 108.
    /// </summary>
    private static bool isCasesAlign(string align)
    {
      if (align.Length < 4)
        return false;
      for (int index = 1; index < align.Length - 1; ++index)
      {
        if ((int) align[index] != 108)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Maps one fence to its \left/\right delimiter. A missing or empty fence gives ".", braces are
    /// escaped, and two single code points map directly. Anything else is converted to entity form
    /// and looked up in the comma-separated fenceMathml list; the entry at the same position in
    /// fenceLatex is returned. The two lists must stay aligned entry for entry, and an unmatched
    /// fence returns "".
    /// </summary>
    private static string getFence(string tag)
    {
      if (tag == null || tag.Equals(""))
        return ".";
      if (tag.Equals("{"))
        return "\\{";
      if (tag.Equals("}"))
        return "\\}";
      if (tag.Length == 1)
      {
        char ch = tag[0];
        if ((int) ch == 8739)
          return "|";
        if ((int) ch == 8741)
          return "\\|";
      }
      tag = changeCharToLatexCode(tag);
      string[] latexFences = StaticInfo.fenceLatex.Split(new char[1]
      {
        ','
      });
      string[] mathmlFences = StaticInfo.fenceMathml.Split(new char[1]
      {
        ','
      });
      for (int index = 0; index < mathmlFences.Length; ++index)
      {
        if (tag.Equals(mathmlFences[index]))
          return latexFences[index];
      }
      return "";
    }

    /// <summary>
    /// For a single character above 127, walks the entity names the dictionary gives for its code.
    /// It keeps the first name that appears as a whole comma-delimited entry of fenceMathml, so
    /// only fences that getFence can map are rewritten. Two code points are replaced by two others
    /// before the lookup. ASCII, multi-character and unmatched tags come back unchanged, and a null
    /// tag throws on Length.
    /// </summary>
    private static string changeCharToLatexCode(string tag)
    {
      if (tag.Length == 1)
      {
        int key = (int) tag[0];
        if (key > 127)
        {
          if (key == 9001)
            key = 10216;
          if (key == 9002)
            key = 10217;
          java.util.List codesForNumber = DictionaryMathML.getCodesForNumber(key);
          for (int index = 0; index < codesForNumber.size(); ++index)
          {
            string str = "&" + codesForNumber.get(index) + ";";
            if (StringEx.JavaIndexOf(StaticInfo.fenceMathml, "," + str + ",") > -1)
            {
              tag = str;
              break;
            }
          }
        }
      }
      return tag;
    }

    private static MathMLBean getElementFromTable(FencedBean bean, int i)
    {
      // Relies on the shape isBinom checked: a TableBean as the only child, with at least i+1
      // rows. Returns the first cell of row i.
      TableBean tableBean = (TableBean) bean.getChildren().get(0);
      TrBean trBean = (TrBean) tableBean.getChildren().get(i);
      return (MathMLBean) trBean.getChildren().get(0);
    }

    private static MathMLBean getElementFromFrac(FencedBean bean, int i)
    {
      // Called only after isBinomFrac has found a FracBean as the sole child. Index 0 gives the
      // numerator; any other index gives the denominator.
      FracBean fracBean = (FracBean) bean.getChildren().get(0);
      if (i == 0)
        return (MathMLBean) fracBean.getNum();
      return (MathMLBean) fracBean.getDenum();
    }

    private static bool isBinom(FencedBean bean)
    {
      if ((bean.getOpen().Equals("") || bean.getOpen().Equals("(")) && (bean.getClose().Equals("") || bean.getClose().Equals(")")) && bean.getChildren() != null && bean.getChildren().size() == 1)
      {
        MathMLBean mathMLBean = (MathMLBean) bean.getChildren().get(0);
        if (mathMLBean is TableBean)
        {
          TableBean tableBean = (TableBean) mathMLBean;
          if (tableBean.getChildren().size() == 2)
          {
            for (int index = 0; index < 2; ++index)
            {
              if (((TrBean) tableBean.getChildren().get(index)).getChildren().size() != 1)
                return false;
            }
            return true;
          }
        }
      }
      return false;
    }

    private static bool isBinomFrac(FencedBean bean)
    {
      if (bean.getChildren() != null && (bean.getOpen().Equals("") || bean.getOpen().Equals("(")) && (bean.getClose().Equals("") || bean.getClose().Equals(")")) && bean.getChildren().size() == 1)
      {
        MathMLBean mathMLBean = (MathMLBean) bean.getChildren().get(0);
        if (mathMLBean is FracBean)
        {
          if ("0".Equals(((FracBean) mathMLBean).getLinethickness()))
            return true;
        }
      }
      return false;
    }

    public static string processToOmml(FencedBean bean, int level, ParentToChildrenInfo info)
    {
      removeFences(bean);
      java.util.StringBuffer stringBuffer = new java.util.StringBuffer("");
      stringBuffer.append(BaseManager.addTabs(level) + "<" + info.getNamespace() + "d>\n");
      stringBuffer.append(BaseManager.addTabs(level + 1) + "<" + info.getNamespace() + "dPr>\n");
      // begChr and endChr are written only for fences other than ( and ), which are the OMML
      // defaults. A null fence writes nothing. The fences are written as they stand, without
      // conversion to entity form.
      if (bean.getOpen() != null && !bean.getOpen().Equals("("))
      {
        string[] strArray = new string[8]
        {
          BaseManager.addTabs(level + 2),
          "<",
          info.getNamespace(),
          "begChr ",
          info.getNamespace(),
          "val=\"",
          bean.getOpen(),
          "\"/>\n"
        };
        stringBuffer.append(string.Concat(strArray));
      }
      if (bean.getClose() != null && !bean.getClose().Equals(")"))
      {
        string[] strArray = new string[8]
        {
          BaseManager.addTabs(level + 2),
          "<",
          info.getNamespace(),
          "endChr ",
          info.getNamespace(),
          "val=\"",
          bean.getClose(),
          "\"/>\n"
        };
        stringBuffer.append(string.Concat(strArray));
      }
      if (bean.getSeparators() != null)
      {
        string text = StringUtil.trim(bean.getSeparators());
        // Only the first separator character is written. A "|" separator is left out because it is
        // the OMML default sepChr, and a blank attribute writes none.
        if (text.Length > 0 && !text.Equals("|"))
        {
          string str = StringEx.JavaSubstring(text, 0, 1);
          string[] strArray = new string[8]
          {
            BaseManager.addTabs(level + 2),
            "<",
            info.getNamespace(),
            "sepChr ",
            info.getNamespace(),
            "val=\"",
            str,
            "\"/>\n"
          };
          stringBuffer.append(string.Concat(strArray));
        }
      }
      stringBuffer.append(BaseManager.addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
      stringBuffer.append(BaseManager.addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
      stringBuffer.append(BaseManager.addTabs(level + 1) + "</" + info.getNamespace() + "dPr>\n");
      java.util.List children = bean.getChildren();
      // Each remaining child becomes its own e element two tab levels deeper, rendered with the
      // info returned by copyInfoRTagAndRow.
      for (int index = 0; index < children.size(); ++index)
      {
        MathMLBean mathMLBean = (MathMLBean) children.get(index);
        stringBuffer.append(BaseManager.addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
        stringBuffer.append(ConvertFromMathMLtoOMML.processBeans(mathMLBean, level + 2, BaseManager.copyInfoRTagAndRow(info)));
        stringBuffer.append(BaseManager.addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
      }
      stringBuffer.append(BaseManager.addTabs(level) + "</" + info.getNamespace() + "d>\n");
      // setParentMrow(false) is called after the whole delimiter has been written, so it is the
      // last change made to info on return, whatever the children set.
      info.setParentMrow(false);
      return stringBuffer.toString();
    }

    public static bool processToMathML(XML node)
    {
      XML[] xmlArray = node.children();
      // Only a binom node with exactly two children is rewritten. The children array is captured
      // before the deletions, so their content can still be copied once the node has been emptied.
      if ("binom".Equals(node.name()) && xmlArray.Length == 2)
      {
        node.setName("matrix");
        // Deletes index 0 once per original child; each deletion shifts the rest down, so the node
        // ends up empty.
        for (int index = 0; index < xmlArray.Length; ++index)
          XMLUtils.xmlDeleteChild(node, 0);
        BaseManager.copyChildrenFormNode(xmlArray[0], node);
        XML newline = new XML();
        newline.setName("newline");
        node.appendChild(newline);
        BaseManager.copyChildrenFormNode(xmlArray[1], node);
      }
      // Returns false in every case, including when the node was rewritten.
      return false;
    }
  }
}
