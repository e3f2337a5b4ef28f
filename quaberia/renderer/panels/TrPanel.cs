using System;
using System.Collections;

using quaberia.renderer.shapes;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.implspec;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// <p>
    /// This class represents a MathML table row.
    /// </p>
    /// 
    /// @since QuabeRia 1.0.0
    /// </summary>
    public class TrPanel:Panel
    {
        /// <summary>
        /// Current MathML tr bean
        /// </summary>
        private TrBean trBean = null;

        /// <summary>
        /// Height of each table row (from 0 to theTable.getNumberOfRows -1)
        /// </summary>
        private int[] rowSpaces;

        /// <summary>
        /// Height of each columns (from 0 to theTable.getNumberOfColumns -1)
        /// </summary>
        private int[] columnSpaces;

        /// <summary>
        /// Height of table line in which this TrBean is
        /// </summary>
        private int lineIndex = 0;

        /// <summary>
        /// Constructor without the attibut of an existing MathML element.
        /// </summary>
        ///
        /// <param name="_bean">Table Row MathML Bean</param>
        /// <param name="_parent">Element Panel containing this table row</param> 
        public TrPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
        {
            trBean = (TrBean) getBean();
        }

        /// <summary>
        /// Return the number of columns.
        /// </summary>
         ///
        /// <returns>the number of columns.</returns>  
        public virtual int getNumberOfColumns()
        {
            return getContenu().getPanelChildren().size();
        }

        /// <summary>
        /// Position each td on x axis.
        /// </summary>
         ///
        /// <param name="actualWidth">Actual width computed for the corresponding table</param>
        /// <param name="colSpaces">Space between to columns. (from 0 to colPanel.size() -1)</param>
        /// <param name="maxWidth">Maximum width</param>
        public virtual void positionCellsOnX(int[] actualWidth, int[] colSpaces, int maxWidth, string[] columnalignAlign)
        {
            Contenu contenu = getContenu();
            if (trBean.getColumnalign() != null)
            {
                columnalignAlign = getMultipleStringValues(trBean.getColumnalign(), actualWidth.Length);
            }
            int tdsNumber = actualWidth.Length;
            int x = 0;
            for (int i = 0; i < tdsNumber; ++i)
            {
                int index = i;
                if ("rtl".Equals(getDir()))
                {
                    index = tdsNumber - 1 - i;
                }

                Panel td = (Panel)contenu.getPanelChildren().get(index);
                td.setX(x);
                TdPanel tdPanel = (TdPanel)td;
                TdBean tdBean = (TdBean)tdPanel.getBean();
                string columnAlignment = tdBean.getColumnalign();
                if (columnAlignment == null)
                {
                    columnAlignment = columnalignAlign[index];
                }

                if (tdPanel.getColspan() > 1)
                {
                    int widthAvailable = getWidthAvailable(index, actualWidth, tdPanel.getColspan());
                    // In rtl the spanned columns lie left of this one, where their placeholders were placed.
                    if ("rtl".Equals(getDir()))
                    {
                        td.setX(x + actualWidth[index] - widthAvailable);
                    }
                    if (isLeftAlign(columnAlignment))
                    {
                        td.setInsideMarginRight(widthAvailable - td.getWidth());
                    }
                    else if (isRightAlign(columnAlignment))
                    {
                        td.getContenu().moveChildrenOnX(widthAvailable - td.getWidth());
                    }
                    else if (columnAlignment == null || "center".Equals(columnAlignment))
                    {
                        td.getContenu().moveChildrenOnX((widthAvailable - td.getWidth()) / 2);
                        td.setInsideMarginRight((widthAvailable - td.getWidth()) / 2);
                    }
                }
                else
                {
                    if (isLeftAlign(columnAlignment))
                    {
                        td.setInsideMarginRight(actualWidth[index] - td.getWidth());
                    }
                    else if (isRightAlign(columnAlignment))
                    {
                        td.getContenu().moveChildrenOnX(actualWidth[index] - td.getWidth());
                    }
                    else if (columnAlignment == null || "center".Equals(columnAlignment))
                    {
                        td.getContenu().moveChildrenOnX((actualWidth[index] - td.getWidth()) / 2);
                        td.setInsideMarginRight((actualWidth[index] - td.getWidth()) / 2);
                    }
                }

                td.calculateWidth();
                x += actualWidth[index] + colSpaces[index];
            }

            // The margin fills up to maxWidth from the rightmost cell edge; the last cell may be a
            // zero-width span placeholder.
            setInsideMarginRight(0);
            calculateWidth();
            setInsideMarginRight(maxWidth - getContenu().getContenuWidth());
            calculateWidth();
        }

        private bool isLeftAlign(string align)
        {
            if ("rtl".Equals(getDir()))
            {
                if ("right".Equals(align))
                    return true;
            }
            else
            {
                if ("left".Equals(align))
                    return true;
            }

            return false;
        }

        private bool isRightAlign(string align)
        {
            if ("rtl".Equals(getDir()))
            {
                if ("left".Equals(align))
                    return true;
            }
            else
            {
                if ("right".Equals(align))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Position each td on y axis.
        /// </summary>
        ///
        /// <param name="rowsHeight">Actual height computed for the corresponding table (from 0 to theTable.getNumberOfRows -1)</param>
        /// <param name="rowAlign">Rows alignment defined in the corresponding table</param>
        /// <param name="equalrows">Defines whether all rows of a table must have the same height or not</param>
        public virtual void positionCellsOnY(string rowAlign, string equalrows, int[] rowsHeight)
        {
            Contenu contenu = getContenu();
            if (contenu.getPanelChildren().size() == 0)
                return;
            if (trBean.getRowalign() != null)
            {
                rowAlign = trBean.getRowalign();
            }

            contenu.moveChildrenOnBaseline(0);
            contenu.moveChildrenOnAxis();
            // the bottom blanck area caused by height change isn't top corrected.
            returnYToZero();
            int newlineHeight = rowsHeight[lineIndex];
            int actualcontenuHeigth = getHeight();
            contenu.moveChildrenOnY((newlineHeight - actualcontenuHeigth) / 2);
            contenu.setContenuHeight(newlineHeight);
            contenu.setAxis(newlineHeight / 2);

            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                Panel td = (Panel)contenu.getPanelChildren().get(i);
                TdPanel tdPanel = (TdPanel)td;
                TdBean tdBean = (TdBean)tdPanel.getBean();
                string rowAlignment = tdBean.getRowalign();
                if (rowAlignment == null)
                {
                    rowAlignment = rowAlign;
                }

                int tdHeight = tdPanel.getHeight();
                int tdAxis = tdPanel.getAxis();
                if (tdPanel.getRowspan() > 1)
                {
                    int heightAvailable = getHeightAvailable(rowsHeight, tdPanel.getRowspan());
                    if ("bottom".Equals(rowAlignment))
                    {
                        tdPanel.setY(heightAvailable - tdHeight);
                    }
                    else if ("top".Equals(rowAlignment))
                    {
                        tdPanel.setY(0);
                    }
                    else
                    {
                        tdPanel.setY((heightAvailable - tdHeight) / 2);
                    }
                }
                else
                {
                    if (rowAlignment == null || "axis".Equals(rowAlignment))
                    {
                        tdPanel.setY(contenu.getAxis() - tdAxis);
                    }
                    else if ("center".Equals(rowAlignment))
                    {
                        tdPanel.setY((newlineHeight - tdHeight) / 2);
                    }
                    else if ("bottom".Equals(rowAlignment))
                    {
                        tdPanel.setY(newlineHeight - tdHeight);
                    }
                    else if ("top".Equals(rowAlignment))
                    {
                        tdPanel.setY(0);
                    }
                }
            }

            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                if (child.getBaseline() != RendererManager.NOT_SET_VALUE)
                {
                    contenu.setBaseline(child.getY() + child.getBaseline());
                    return;
                }
            }
        }

        /// <summary>
        /// Stretch content if necessary
        /// </summary>
        ///
        /// <param name="actualWidth">Actual width computed for the corresponding table</param> 
        public virtual void stretchTdContent(int[] actualWidth)
        {
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                child.stretchContentHorizontal(actualWidth[i]);
            }
        }

        /// <summary>
        /// Gets the corresponding line number in the mathml document of its first td.
        /// </summary>
        ///
        /// <returns>the corresponding line number</returns>
        public virtual int getLineIndex()
        {
            return lineIndex;
        }

        /// <summary>
        /// Sets the corresponding line number in the mathml document of its first td.
        /// </summary>
        ///
        /// <param name="_lineIndex">the corresponding line number</param>
        public virtual void setLineIndex(int _lineIndex)
        {
            lineIndex = _lineIndex;
        }

        /// <summary>
        /// Gets the height between two rows.
        /// </summary>
        ///
        /// <returns>the height between two rows</returns>
        public virtual int[] getRowSpaces()
        {
            return rowSpaces;
        }

        /// <summary>
        /// Sets the height between two rows.
        /// </summary>
        ///
        /// <param name="_rowSpaces">the height between two rows</param>
        public virtual void setRowSpaces(int[] _rowSpaces)
        {
            rowSpaces = _rowSpaces;
        }

        /// <summary>
        /// Gets the width between two columns.
        /// </summary>
        ///
        /// <returns>the width between two columns</returns>
        public virtual int[] getColumnSpaces()
        {
            return columnSpaces;
        }

        /// <summary>
        /// Sets the width between two columns.
        /// </summary>
        ///
        /// <param name="_colSpaces">the width between two columns</param>
        public virtual void setColumnSpaces(int[] _columnSpaces)
        {
            columnSpaces = _columnSpaces;
        }

        /// <summary>
        /// @see Panel#calculateHeight()
        /// </summary>
        public override void calculateHeight()
        {
            Contenu contenu = getContenu();

            int trHeight = 0;

            //Fix bug FMT-663 for height of matrix with specified rowspan
            //when row contain rowspan 1 and the rest of tds has rowspan > 1
            //last row can be less then first. 
            //This case is not resolved with method adjustHeightRowspan

            
            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                TdPanel tdPanel = (TdPanel)contenu.getPanelChildren().get(i);
                int trChildHeight = tdPanel.getY() + tdPanel.getHeight();
                //fixing the issue with mfrac when table height exceed the base height in case of rowspan 
                if (tdPanel.getRowspan() > 1)
                {
                    trChildHeight = 0;
                }
                else
                {
                    if (tdPanel is SpanTdPanel)
                        trChildHeight = 0;
                }
                if (trChildHeight > trHeight)
                {
                    trHeight = trChildHeight;
                }
            }

            //Get overflow below bounds
            for (int i = 0; i < contenu.getShapeList().size(); ++i)
            {
                QuabeRiaShape child = (QuabeRiaShape)contenu.getShapeList().get(i);
                if (child.getY() + child.getHeight() > trHeight)
                {
                    trHeight = child.getY() + child.getHeight();
                }
            }

            trHeight += getInsideMarginBottom();

            contenu.setContenuHeight(trHeight);
        }

        /// <summary>
        /// Enlarges the rows heights so that the cells with a rowspan fit.
        /// </summary>
        ///
        /// <param name="rowsHeight">Actual height computed for the corresponding table (from 0 to theTable.getNumberOfRows -1)</param>
        /// <param name="equalRows">Defines whether all rows of a table must have the same height or not</param>
        /// <returns>the adjusted rows heights</returns>
        public virtual int[] adjustHeightRowspan(int[] rowsHeight, bool equalRows)
        {
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                TdPanel tdPanel = (TdPanel)contenu.getPanelChildren().get(i);
                if (tdPanel.getRowspan() > 1)
                {
                    int tdHeight = tdPanel.getHeight();
                    int heightAvailable = getHeightAvailable(rowsHeight, tdPanel.getRowspan());
                    if (tdHeight > heightAvailable)
                    {
                        int increment = (tdHeight - heightAvailable) / tdPanel.getRowspan();
                        if (equalRows)
                        {
                            for (int j = 0; j < rowsHeight.Length; ++j)
                            {
                                rowsHeight[j] = rowsHeight[j] + increment;
                            }
                        }
                        else
                        {
                            for (int j = lineIndex; j < lineIndex + tdPanel.getRowspan(); ++j)
                            {
                                rowsHeight[j] = rowsHeight[j] + increment;
                            }
                        }
                    }
                }
            }

            return rowsHeight;
        }

        /// <summary>
        /// This method gives rowspan height for rowsHeight sum
        /// of heights of each tr line.
        /// </summary>
        ///
        /// <param name="rowsHeight">Actual height computed for the corresponding table (from 0 to theTable.getNumberOfRows -1)</param>
        /// <param name="rowspn">the count of rows specifies the height</param>
        /// <returns></returns>
        private int getHeightAvailable(int[] rowsHeight, int rowspan)
        {
            int availableHeight = 0;
            for (int i = 0; i < rowspan; ++i)
            {
                availableHeight += rowsHeight[lineIndex + i];
            }

            for (int i = 0; i < rowspan - 1; ++i)
            {
                availableHeight += rowSpaces[lineIndex + i];
            }

            return availableHeight;
        }

        /// <summary>
        /// This method gives colspan width for columnsWidth sum
        /// of widths of each td line.
        /// </summary>
        ///
        /// <param name="index">Index bow</param>
        /// <param name="rowsWidth"> Actual width computer for the corresponding table (from 0 to theTable.getNumberOfRows -1)</param>        
        /// <param name="rowspan">the count of rows specifies the width</param>
        /// <returns></returns>
        private int getWidthAvailable(int index, int[] columnWidth, int columnspan)
        {
            int availableWidth = 0;
            for (int i = 0; i < columnspan; ++i)
            {
                availableWidth += columnWidth[index + i];
            }

            for (int i = 0; i < columnspan - 1; ++i)
            {
                availableWidth += columnSpaces[index + i];
            }
            return availableWidth;
        }

        //The bottom blanck area caused by height change isn't top corrected.
        //This method assumes that the tr line has a top border line.
        //Returns the height shift from the top border line.
        private int returnYToZero()
        {
            Contenu contenu = getContenu();

            int topEdge = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                TdPanel tdPanel = (TdPanel)contenu.getPanelChildren().get(i);

                if (tdPanel.getRowspan() > 1)
                {
                    continue;
                }
                if (tdPanel.getY() < topEdge)
                {
                    topEdge = tdPanel.getY();
                }
            }

            for (int i = 0; (i < contenu.getShapeList().size()); ++i)
            {
                QuabeRiaShape shape = (QuabeRiaShape)contenu.getShapeList().get(i);
                if (shape.getY() < topEdge)
                {
                    topEdge = shape.getY();
                }
            }

            if (topEdge != 0)
            {
                for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
                {
                    Panel child = (Panel)contenu.getPanelChildren().get(i);
                    child.setY(child.getY() - topEdge);
                }
                for (int i = 0; (i < contenu.getShapeList().size()); ++i)
                {
                    QuabeRiaShape shape = (QuabeRiaShape)contenu.getShapeList().get(i);
                    shape.moveAllOnY(-topEdge);
                }
            }

            return topEdge;
        }

        /// <summary>
        /// Draws the lines between the horizontal cells.
        /// </summary>
        public virtual java.util.List drawHLineForCells(string type, int currentX, int currentY, int rowLinesThickness, string rowLinesColor, int[] columnsWidth, int[] colSpaces)
        {
            java.util.List drawings = new java.util.ArrayList();

            Contenu contenu = getContenu();

            for (int i = 0; i < contenu.getPanelChildren().size(); ++i)
            {
                TdPanel td = (TdPanel)contenu.getPanelChildren().get(i);

                int x = currentX;
                int endX = x + columnsWidth[i] + colSpaces[i];

                bool displayLine = displayHLineForTd(td);

                if (displayLine)
                {
                    int inc = rowLinesThickness / 2;

                    int antiOffset = 0;
                    if (rowLinesThickness > QuabeRiaTransform.getMinLimitLine())
                    {
                        antiOffset = 1;
                    }

                    LineShape line = new LineShape();
                    line.setType(type);
                    line.setAntialias(false);
                    line.setLinethickness(rowLinesThickness);
                    line.setBorderColor(DictionaryColors.getColor(rowLinesColor, 0));
                    line.setX(x);
                    line.setY(currentY + inc);
                    line.setEndX(endX - 1 + antiOffset);
                    line.setEndY(currentY + inc);
                    drawings.add(line);
                }

                currentX = endX;
            }

            return drawings;
        }

        /// <summary>
        /// Draws the lines between the vertical cells.
        /// </summary>
        public virtual java.util.List drawVLineForCells(string[] types, int nbOfRos, int currentX, int currentY, int[] columnLinesThickness, string[] columnLinesColor, int[] columnsWidth, int[] colSpaces, int[] rowsHeight, int insideMarginLeft, int insideMarginTop)
        {
            java.util.List drawings = new java.util.ArrayList();

            int currentYIncluded = currentY;
            int currentYexcluded = currentY + rowsHeight[lineIndex];
            if (lineIndex > 0)
            {
                //There is at least 2 lines
                currentYIncluded = currentYIncluded - rowSpaces[lineIndex - 1] / 2;
                currentYexcluded = currentYexcluded + rowSpaces[lineIndex - 1] / 2;
            }
            else
            {
                //First line
                currentYIncluded = currentYIncluded - insideMarginTop;
                currentYexcluded = currentYexcluded + rowSpaces[lineIndex] / 2;
            }
            if (lineIndex == (nbOfRos - 1))
            {//The last line
                currentYexcluded = currentYexcluded + rowSpaces[lineIndex] / 2;
            }

            Contenu contenu = getContenu();

            for (int i = 0; i < contenu.getPanelChildren().size() - 1; ++i)
            {
                TdPanel td = (TdPanel)contenu.getPanelChildren().get(i);

                currentX = currentX + (columnsWidth[i] + colSpaces[i] / 2);
                if (i == 0)
                {
                    currentX = currentX + insideMarginLeft;
                }
                string ithType = types[i];

                if (ithType != null && !("none".Equals(ithType)))
                {
                    bool displayLine = displayVLineForTd(td);

                    if (displayLine)
                    {
                        int inc = columnLinesThickness[i] / 2;

                        int antiOffset = 0;
                        if (columnLinesThickness[i] > QuabeRiaTransform.getMinLimitLine())
                        {
                            antiOffset = 1;
                        }

                        LineShape line = new LineShape();
                        line.setType(ithType);
                        line.setAntialias(false);
                        line.setLinethickness(columnLinesThickness[i]);
                        line.setBorderColor(DictionaryColors.getColor(columnLinesColor[i], 0));
                        line.setX(currentX + inc);
                        line.setY(currentYIncluded);
                        line.setEndX(currentX + inc);
                        line.setEndY(currentYexcluded + antiOffset);
                        drawings.add(line);
                    }
                }
                currentX = currentX + colSpaces[i] - colSpaces[i] / 2;
            }

            return drawings;
        }

        private bool displayHLineForTd(TdPanel td) {
            if (td.getRowspan() > 1)
                return false;
            if (td is SpanTdPanel) {
                SpanTdPanel sTd = (SpanTdPanel)td;
                // Checks the end of rowspan :
                TdPanel tdPanel = sTd.getTdPanel();
                if (td.getRowline() - tdPanel.getRowline() < tdPanel.getRowspan() - 1)
                    return false;
            }
            return true;
        }

        private bool displayVLineForTd(TdPanel td) {
            if (td.getColspan() > 1)
                return false;
            if (td is SpanTdPanel) {
                SpanTdPanel sTd = (SpanTdPanel)td;
                // Checks the end of colspan :
                TdPanel tdPanel = sTd.getTdPanel();
                if (td.getColline() - tdPanel.getColline() < tdPanel.getColspan() - 1)
                    return false;
            }
            return true;
        }
    }
}
