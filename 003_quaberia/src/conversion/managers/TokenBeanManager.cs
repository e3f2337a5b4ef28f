using FP = quaberia.conversion.fonts;
using TEX = quaberia.conversion.tolatex;
using TEX_RULE = quaberia.conversion.tolatex.rules;
using MM = quaberia.conversion.tomathml;
using OM = quaberia.conversion.omml;
using OMR = quaberia.common.ommath.rules;
using quaberia.implspec;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml.rules;

namespace quaberia.conversion.managers
{
    public class TokenBeanManager
    {
        /// <summary>
        /// Both conversions ignore their arguments and always return an empty string, so token
        /// beans add no output.
        /// </summary>
        public static string processToLatex(MathMLBean bean, TEX.LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static string processToOmml(MathMLBean bean, int level, OM.ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
