/*
 * Holds one conversion rule's command names, option and parameter counts, and applyFor setting. It
 * gives subclasses helpers for XML trees: testing a child's node name, deciding math mode from the
 * nearest enclosing math or text node, counting braces, and building named or unnamed nodes.
 * processNode does nothing here and is the hook for subclasses to override.
 */
using System;
using java.util;
using quaberia.implspec;

namespace quaberia.conversion.tomathml.rules
{
  public class AbstractRule
  {
    private string cmd;
    private string beginCmd;
    private string endCmd;
    private int nbOptins = 0;
    private int nbParams = 0;
    private string applyFor = null;
    /// <summary>
    /// Both lists start and end with a comma, so a lookup of ",name," matches whole names only;
    /// "text" does not match inside ",textit,".
    /// </summary>
    private string mathNodes = ",mathinline,mathdisplay,mathdisplaylabel,";
    private string textNodes = ",textnormal,textrm,textit,textbf,textbi,textsf,texttt,textcal,textfrak,textbb,textsrc,mbox,text,emph,";

    public AbstractRule(string _cmd, string _beginCmd, string _endCmd, int _nbOptins, int _nbParams, string _applyFor)
    {
      this.cmd = _cmd;
      this.beginCmd = _beginCmd;
      this.endCmd = _endCmd;
      this.nbOptins = _nbOptins;
      this.nbParams = _nbParams;
      this.applyFor = _applyFor;
    }

    public virtual string getApplyFor()
    {
      return this.applyFor;
    }

    public virtual string getCmd()
    {
      return this.cmd;
    }

    public virtual string getBeginCmd()
    {
      return this.beginCmd;
    }

    public virtual string getEndCmd()
    {
      return this.endCmd;
    }

    public virtual int getNbOptins()
    {
      return this.nbOptins;
    }

    public virtual int getNbParams()
    {
      return this.nbParams;
    }

    public virtual void processNode(XML node)
    {
    }

    /// <summary>
    /// An index past the end, or a node without a name, gives false instead of throwing.
    /// </summary>
    public virtual bool testNodeOfType(XML[] children, int index, string type)
    {
      if (index >= children.Length)
        return false;
      XML xml = children[index];
      if (xml.name() == null)
        return false;
      return type.Equals(xml.name());
    }

    /// <summary>
    /// A null applyFor counts as math mode. Otherwise the walk starts at node itself and moves up
    /// through parent(). The nearest name in mathNodes gives true, one in textNodes gives false,
    /// and reaching the root with neither gives false.
    /// </summary>
    public virtual bool isMathMode(XML node, string applyFor)
    {
      if (applyFor == null)
        return true;
      do
      {
        if (StringEx.JavaIndexOf(this.mathNodes, "," + node.name() + ",") > -1)
          return true;
        if (StringEx.JavaIndexOf(this.textNodes, "," + node.name() + ",") > -1)
          return false;
        node = node.parent();
      }
      while (node != null);
      return false;
    }

    /// <summary>
    /// Compares only the counts of the two character codes, not their order. Content whose code 125
    /// comes before its code 123 still returns true, and so does empty content.
    /// </summary>
    public virtual bool hasPairParanthesis(string content)
    {
      int opening = 0;
      int closing = 0;
      for (int index = 0; index < content.Length; ++index)
      {
        if ((int) content[index] == 123)
          ++opening;
        else if ((int) content[index] == 125)
          ++closing;
      }
      return opening == closing;
    }

    public virtual XML createXML(string text, string type)
    {
      XML xml = new XML();
      XMLUtils.xmlSetText(xml, text);
      xml.setName(type);
      return xml;
    }

    /// <summary>
    /// Like createXML, but leaves the new node without a name.
    /// </summary>
    public virtual XML createTextXML(string text)
    {
      XML xml = new XML();
      XMLUtils.xmlSetText(xml, text);
      return xml;
    }
  }
}
