/*
 * Gives each operator in a panel tree a MathML form (prefix, infix or postfix) based on its
 * position among its siblings, then aligns operator spacing between consecutive lines of a row.
 * processForm sorts the children by position, and setForm applies a form and recurses into wrapper
 * panels. isSpaceLikePanel and countPanelsNoSpaces call each other so that spaces and empty rows
 * are ignored. An explicit form on an operator's bean takes precedence over the position-derived
 * one.
 */
using System;
using System.Collections.Generic;
using quaberia.renderer.panels;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.actions
{
    public class OperatorFormAction
    {

        /// <summary>
        /// With several non-space children, the first gets prefix, the last postfix and all in
        /// between infix. A lone child gets postfix if it is a script or under/over panel, and
        /// infix otherwise. For example, in 1 + 2 the 1 is sent prefix, the + infix and the 2
        /// postfix; containers pass the form down and non-operator tokens ignore it.
        /// </summary>
        public static void processForm(Panel panel)
        {
            Contenu c = panel.getContenu();

            int nonSpaces = countPanelsNoSpaces(panel);

            //no operators
            if (nonSpaces == 0)
                return;
            //<msqrt><mn>1</mn><mo>+</mo></msqrt> <msqrt><mn>1</mn><mo>,</mo></msqrt>
            else if (nonSpaces == 1)
            {
                Panel p1 = null;
                // Takes the first non-space child; the count above guarantees one exists.
                foreach (object o in c.getPanelChildren())
                    if (!isSpaceLikePanel((Panel)o)) { p1 = (Panel)o; break; }
                if (p1 is SupPanel || p1 is SubPanel || p1 is SubSupPanel ||
                    p1 is OverPanel || p1 is UnderPanel || p1 is UnderOverPanel)
                    setPostfix(p1);
                else
                    setInfix(p1);
            }
            else if (nonSpaces > 1)
            {
                Panel p1 = null;
                Panel p0 = null;
                for (int i = 0; i < c.getPanelChildren().Count; i++)
                {
                    p1 = (Panel)c.getPanelChildren()[i];
                    if (!isSpaceLikePanel(p1))
                    {
                        setPrefix(p1);
                        p0 = p1;
                        break;
                    }
                }
                Panel p2 = null;
                // Scans from the end so that the last non-space child gets postfix; with exactly
                // two non-space children, none remain for infix.
                for (int i = c.getPanelChildren().Count; i > 0; i--)
                {
                    p1 = (Panel)c.getPanelChildren()[i - 1];
                    if (!isSpaceLikePanel(p1))
                    {
                        setPostfix(p1);
                        p2 = p1;
                        break;
                    }
                }
                for (int i = 0; i < c.getPanelChildren().Count; i++)
                {
                    p1 = (Panel)c.getPanelChildren()[i];
                    // Skipping by reference keeps the first and last children from being
                    // overwritten with infix.
                    if (p1 == p0 || p1 == p2)
                        continue;
                    if (!isSpaceLikePanel(p1))
                    {
                        setInfix(p1);
                    }
                }
            }

            // Reached only when at least one child is non-space, because of the early return
            // above. Every child of a row is cast to RowLinePanel, and from the second line on
            // each line is aligned against the line just before it.
            if (panel is RowPanel)
            {
                RowLinePanel lastPanel = (RowLinePanel)c.getPanelChildren()[0];
                for (int i = 1; i < c.getPanelChildren().Count; i++)
                {
                    RowLinePanel linePanel = (RowLinePanel)c.getPanelChildren()[i];
                    makeSameSpaceForOperator(linePanel, lastPanel);
                    lastPanel = linePanel;
                }

            }
        }

        // uses the line bean indentTarget and gets the same lspace, rspace values
        // of the operator char in the target line
        private static void makeSameSpaceForOperator(RowLinePanel line, RowLinePanel lastPanel)
        {
            // Acts only when the line starts with an operator, and the first child is indexed
            // directly, so the line must have at least one child. With indentalign "id" the target
            // is the panel whose id is the line's indenttarget; otherwise it is the previous
            // line's first child, if that is an operator. A target operator's lspace and rspace
            // are copied. Failing that, the leading side is zeroed: rspace for rtl lines, lspace
            // otherwise.
            List<object> lineChildren = line.getContenu().getPanelChildren();
            List<object> lastChildren = lastPanel.getContenu().getPanelChildren();
            Panel panelOperator = (Panel)lineChildren[0];

            if (panelOperator is OPanel)
            {
                OPanel op1 = (OPanel)panelOperator;
                RowLineBean bean = (RowLineBean)line.getBean();
                Panel target = null;
                if ("id".Equals(bean.getIndentalign()))
                {
                    // search the id
                    target = line.getRootPanel().getPanelWithId(bean.getIndenttarget());
                }
                else
                {
                    // don't look for id, just one left operator for the two lines
                    if (lastChildren.Count > 0)
                    {
                        Panel panelTarget = (Panel)lastChildren[0];
                        if (panelTarget is OPanel)
                        {
                            target = panelTarget;
                        }
                    }
                }
                if (target is OPanel)
                {
                    OPanel op2 = (OPanel)target;
                    op1.setLspace(op2.getLspace());
                    op1.setRspace(op2.getRspace());
                }
                else
                {
                    if ("rtl".Equals(line.getDir()))
                    {
                        op1.setRspace(0);
                    }
                    else
                    {
                        op1.setLspace(0);
                    }
                }
            }
        }

        /// <summary>
        /// Counts the children that are neither SpacePanels nor rows made up only of space-like
        /// panels; through isSpaceLikePanel, nested rows are followed to any depth.
        /// </summary>
        private static int countPanelsNoSpaces(Panel panel)
        {
            Contenu c = panel.getContenu();
            int count = 0;
            for (int i = 0; i < c.getPanelChildren().Count; i++)
            {
                Panel p1 = (Panel)c.getPanelChildren()[i];
                if (isSpaceLikePanel(p1))
                {
                }
                else
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Spaces in Operator Class
        /// </summary>
        private static bool isSpaceLikePanel(Panel panel)
        {
            if (panel is SpacePanel)
                return true;
            // An empty RowPanel or RowLinePanel is space-like too, since it has zero non-space
            // children.
            if (panel is RowPanel || panel is RowLinePanel)
            {
                return countPanelsNoSpaces(panel) == 0;
            }
            return false;
        }

        private static void setInfix(Panel panel)
        {
            setForm(panel, "infix");
        }

        private static void setPostfix(Panel panel)
        {
            setForm(panel, "postfix");
        }

        private static void setPrefix(Panel panel)
        {
            setForm(panel, "prefix");
        }

        /// <summary>
        /// An operator takes its bean's explicit form when one is set, and that form, not the
        /// requested one, is also passed to the operator's own children. Other token panels stop
        /// here. A panel with exactly one non-space child forwards the form to that child, so a
        /// wrapped operator inherits the wrapper's position. Otherwise processForm sorts its
        /// children afresh, returning at once when there are none.
        /// </summary>
        private static void setForm(Panel panel, string form)
        {
            Contenu c = panel.getContenu();
            if (panel is OPanel)
            {
                OPanel op = (OPanel)panel;
                OBean opBean = (OBean)op.getBean();
                if (opBean.getForm() != null)
                {
                    form = ((OBean)op.getBean()).getForm();
                }
                opBean.getOperatorStyle().setForm(form);
            }
            else
                if (panel is TokenPanel)
                {
                    return;
                }
            int nonSpaces = countPanelsNoSpaces(panel);
            if (nonSpaces == 1)
            {
                for (int i = 0; i < c.getPanelChildren().Count; i++)
                {
                    Panel p1 = (Panel)c.getPanelChildren()[i];
                    if (isSpaceLikePanel(p1))
                        continue;
                    setForm(p1, form);
                    break;
                }
            }
            else
            {
                processForm(panel);
            }
        }
    }
}
