/*
 * Lays out a table together with its row labels. The first content child is the TablePanel, and
 * addLabelChildren appends each labelled row's label panel after it. positionChildren then puts
 * the labels in one column to the left or right of the table, separated by the label spacing. Each
 * label is aligned vertically with its row by the row's rowalign, or by the table's when the row
 * has none. A positive width from setMaxWidth widens the spacing so the layout fills that width.
 */
using System;
using quaberia.implspec;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels 
{
    public class TableLabelPanel : Panel
    {
        /// <summary>
        /// The constructor casts the bean to TableBean, so this panel must be built with a table
        /// bean.
        /// </summary>
        private TableBean tableBean = null;
        /// <summary>
        /// Zero means there is no width target.
        /// </summary>
        private int maxWidth = 0;
        public TableLabelPanel(MathMLBean _bean, Panel _parent):base(_bean,_parent)
        {
            tableBean = (TableBean)getBean();
     
        }
        public override void positionChildren()
        {
            Contenu contenu = getContenu();
            // With only the table and no labels added, nothing is placed.
            if (contenu.getPanelChildren().size() > 1)
            {
                TablePanel tPanel = (TablePanel)contenu.getPanelChildren().get(0);
                // Both spacings are lengths resolved against the table's mathsize and truncated to
                // whole units.
                int minLabelSpace = (int)(quaberia.common.dict.LengthUtil.getLength(
                        tableBean.getMinlabelspacing(),
                        tableBean.getStyle().getMathsize()));
                int labelSpace = (int)(quaberia.common.dict.LengthUtil.getLength(
                        tableBean.getLabelspacing(),
                        tableBean.getStyle().getMathsize()));
                java.util.List children = tPanel.getContenu().getPanelChildren();
                // Widest label across all labelled rows; rows that are not TrLabelPanel are
                // skipped.
                int maxWidthLabel = 0;
                for (int i = 0; i < children.size(); i++)
                {
                    TrPanel tmp = (TrPanel)children.get(i);
                    if (tmp is TrLabelPanel)
                    {
                        TrLabelPanel trLabel = (TrLabelPanel)tmp;
                        Panel labPanel = trLabel.getLabelPanel();
                        if (labPanel.getWidth() > maxWidthLabel)
                        {
                            maxWidthLabel = labPanel.getWidth();
                        }
                    }
 
                }
                if (maxWidth > 0)
                {
                    // Only a target wider than the minimum layout raises the spacing. For example,
                    // a target of 200, a table of 150 and a widest label of 30 set both spacings
                    // to 20.
                    if (maxWidth > tPanel.getWidth() + minLabelSpace + maxWidthLabel)
                    {
                        minLabelSpace = maxWidth
                                - (tPanel.getWidth() + maxWidthLabel);
                        labelSpace = minLabelSpace;
                    }
                }
                // On the left side, the table moves right to make room for the widest label plus
                // the spacing, and the labels start at x 0.
                if (isLeftSide())
                {
                    tPanel.setX(maxWidthLabel + labelSpace);
                }
                for (int i = 0; i < children.size(); i++)
                {
                    TrPanel tmp = (TrPanel)children.get(i);
                    if (tmp is TrLabelPanel)
                    {
                        TrLabelPanel trLabel = (TrLabelPanel)tmp;
                        Panel labPanel = trLabel.getLabelPanel();
                        if (!isLeftSide())
                        {
                            // On the right side, labels are right-aligned in one column; for
                            // example, table 150, spacing 10, widest label 30 and a label of 20
                            // give x 170.
                            labPanel.setX(tPanel.getWidth() + labelSpace
                                    + maxWidthLabel - labPanel.getWidth());
                        }
                        else
                        {
                            labPanel.setX(0);
                        }
                        TrBean trb = (TrBean)tmp.getBean();
                        String trLign = trb.getRowalign();
                        // A row without its own rowalign takes the table's, and if that is also
                        // null it counts as baseline.
                        if(trLign==null){
                            trLign=tableBean.getRowalign();
                        }
                        if (trLign == null || trLign.Equals("baseline"))
                        {
                            // The label's baseline is lined up with the row's baseline, both
                            // measured from the row's y.
                            labPanel.setY(tmp.getY() + tmp.getBaseline() - labPanel.getBaseline());

                        }
                        else if (trLign.Equals("top"))
                        {
                            labPanel.setY(tmp.getY());

                        }
                        else if (trLign.Equals("bottom"))
                        {
                            labPanel.setY(tmp.getY() + tmp.getHeight() - labPanel.getHeight());
                        }
                        else 
                        {
                            // Center, axis and any other value centre the label on the row's
                            // height, using integer halves.
                            labPanel.setY(tmp.getY() + tmp.getHeight() / 2 - labPanel.getHeight()/ 2);
                        }
                    }
                 }
            }
        }

        /// <summary>
        /// Returns true for left or leftoverlap in ltr, and for right or rightoverlap in rtl. True
        /// puts the labels at x 0 with the table shifted right of them.
        /// </summary>
        private bool isLeftSide()
        {
            if ("rtl".Equals(getDir()))
            {
                if ("right".Equals(tableBean.getSide())
                        || "rightoverlap".Equals(tableBean.getSide()))
                {
                    return true;
                }
            } else
            {
                if ("left".Equals(tableBean.getSide())
                        || "leftoverlap".Equals(tableBean.getSide()))
                {
                    return true;
                }
            }
        return false;
    }

        /// <summary>
        /// Acts only while the table is the sole child, so a second call after the labels are added
        /// changes nothing.
        /// </summary>
        public virtual void addLabelChildren(){
            Contenu contenu = getContenu();
            if (contenu.getPanelChildren().size() == 1)
            {
                TablePanel tPanel = (TablePanel)contenu.getPanelChildren().get(0);
                java.util.List children = tPanel.getContenu().getPanelChildren();
                for (int i = 0; i < children.size(); i++)
                {
                    TrPanel tmp = (TrPanel)children.get(i);
                    if (tmp is TrLabelPanel)
                    {
                        TrLabelPanel trLabel = (TrLabelPanel)tmp;
                        contenu.getPanelChildren().add(trLabel.getLabelPanel());
                    }
                }
            }
        }
        public virtual void setMaxWidth(int _maxWidth){
            maxWidth = _maxWidth;
    }

}
}
