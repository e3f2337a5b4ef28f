/*
 * Converts LaTeX text to MathML text. The text is parsed into an XML tree, the tree is rewritten
 * by bean managers until no more changes are reported, and the tree is printed. Any exception
 * along the way returns a fixed merror document instead. The public static fields are shared
 * settings open to any caller.
 */
using System;
using quaberia.conversion.tomathml;
using quaberia.conversion.managers;
using quaberia.implspec;

namespace quaberia.conversion
{
	public class ConvertFromLatexToMathML 
    {
		public static int numberOfSpaceBeforeFormula = 8;
        public static String spacesForTab = "    ";
	    public static String alignMathFormula = "left";
	    public static int alignMathWidth = 30;
	    public static int defaultSize = 24;
	    public static String typeDisplayNumbered = "NUMBERS";

		public static String convertToMathML(String latex)
		{
			try
			{
				XML doc = LatexToXMLConverter.process(latex);
				while (processXMLToMathML(doc)) ;
				String retValue = LatexToXMLConverter.printXML(doc, 0);
				return retValue;
			}
			catch (Exception)
			{
				return "<math><merror>MathmL Error</merror></math>";
			}
		}

        /// <summary>
        /// Returns true only when this very node was rewritten. After a change in any subtree it
        /// rescans this node's children from the start and finally returns false.
        /// </summary>
        private static bool processXMLToMathML(XML node)
        {
            bool result = processNode(node);
            if (result) return result;
            XML[] childs = node.children();
            for (int i = 0; i < childs.Length; i++)
            {
                bool childResult = processXMLToMathML(childs[i]);
                if (childResult)
                {
                    // The child array is fetched again because the rewrite may have added, removed
                    // or moved children. Setting i to -1 makes the next pass start at index 0.
                    childs = node.children();
                    i = -1;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries the managers in a fixed order and stops at the first that reports a change.
        /// Cleanups therefore run only on a node that no conversion manager changed on this pass.
        /// </summary>
        private static bool processNode(XML node)
        {
            if (TBeanManager.processToMathML(node)) return true;
            if (MathBeanManager.processToMathML(node)) return true;
            if (PrescriptBeanManager.processToMathML(node)) return true;
            if (SubBeanManager.processToMathML(node)) return true;
            if (SupBeanManager.processToMathML(node)) return true;
            if (SubSupBeanManager.processToMathML(node)) return true;
            if (OverBeanManager.processToMathML(node)) return true;
            if (UnderBeanManager.processToMathML(node)) return true;
            if (UnderOverBeanManager.processToMathML(node)) return true;
            if (SpaceBeanManager.processToMathML(node)) return true;
            if (FracBeanManager.processToMathML(node)) return true;

            
            if (FencedBeanManager.processToMathML(node)) return true;
            if (TableBeanManager.processToMathML(node)) return true;
            if (SpaceBeanManager.processToMathML(node)) return true;
            if (PhantomBeanManager.processToMathML(node)) return true;
    
            if (SqrtBeanManager.processToMathML(node)) return true;
            if (RootBeanManager.processToMathML(node)) return true;
    
            // clean up stuff at the end !

            if (TBeanManager.cleanUpMathML(node)) return true;
            if (RowBeanManager.cleanUpMathML(node)) return true;
            if (MathBeanManager.cleanUpMathML(node)) return true;

            return false;
        }
	}
}
