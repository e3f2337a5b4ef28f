/*
 * Lays out a stack of digit rows. The constructor parses the bean's align attribute into a keyword
 * and an optional row number. addChildrenToPanel builds the children, aligns their columns by
 * stackalign and works out the column count and spacings, and positionChildren then places
 * carries, lines and rows with those values, so it must come after addChildrenToPanel.
 * calculateAxisLine and calculateBaseline use the parsed alignment to pick a reference row, or
 * else fall back to a fixed point of the content box.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.implspec;
using quaberia.common.util;

using java.util;

namespace quaberia.renderer.panels {
    public class StackPanel : SGroupPanel {

        private StackBean stackBean = null;
        private Contenu contenu = null;
        private int maxNumberOfColumns = 0;
        private int actualWidth = 0;
        private int colSpaces = 0;
        private int rowSpaces = 0;

        // contains "axis" | "baseline" | "top" | "bottom" | "center"
        // and number of the row with : after or before
        private String align = null;
        /// <summary>
        /// Zero means no row. A positive number counts rows from the top starting at 1, and a
        /// negative one counts from the bottom. With 4 rows, 2 picks index 1 and -1 picks index 3,
        /// while -4 and 5 are out of range and fall back.
        /// </summary>
        private int rowNumberAlign = 0;

        public StackPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) {
            stackBean = (StackBean) getBean();
            contenu = getContenu();
            setAlign();
        }

        private void setAlign() {
            bool yEnd = (stackBean.getAlign() != null);
            if (yEnd) {
                String _align = stackBean.getAlign();
                // Spaces are removed first, so "baseline, 2" becomes "baseline,2" and splits at
                // the first comma into align "baseline" and row 2. With no comma, the whole string
                // is the keyword and the row stays 0.
                _align = StringUtil.replace(_align, " ", "");
                yEnd = (_align.JavaIndexOf(",") == -1); // don't contains number
                if (yEnd) {
                    align = _align;
                }
                else {
                    // "baseline", "2"
                    align = _align.JavaSubstring(0, _align.JavaIndexOf(","));
                    String number = _align.JavaSubstring((_align.JavaIndexOf(",") + 1), _align.Length);
                    rowNumberAlign = QuabeRiaTransform.getIntegerValue(number, 0);
                }
            }
        }

        public override void addChildrenToPanel() {
            // Children must exist before their positions can be read.
            base.addChildrenToPanel();
            int position = 0;

            // A missing stackalign or "decimalpoint" aligns on decimal points. "left" keeps
            // position 0 with no setter call, "right" and "center" use the widest position, and
            // any other value sets no alignment here.
            bool yEnd = (stackBean.getStackalign() != null) && !("decimalpoint".Equals(stackBean.getStackalign()));
            if (!yEnd) {
                position = getMaxDecimalPosition();
                setMaxDecimalPosition(position);
            }
                // if stackalign != decimalpoint 
            else {
                yEnd = ("left".Equals(stackBean.getStackalign()));
                if (yEnd) {
                    position = 0;
                }
                else {
                    yEnd = ("right".Equals(stackBean.getStackalign()));
                    if (yEnd) {
                        position = getMaxPosition();
                        setMaxPosition(position);
                    }
                    else {
                        yEnd = ("center".Equals(stackBean.getStackalign()));
                        if (yEnd) {
                            position = getMaxPosition();
                            setCenterPosition(position);
                        }
                    }
                }
            }

            // Shifts and positions are applied and then reset to zero before the column count is
            // taken.
            setPositionAndShift(0);
            returnToZeroPosition();

            maxNumberOfColumns = calculateMaxColumns();
            // Spacings are lengths resolved against the bean's math size and truncated to int.
            colSpaces = (int)LengthUtil.getLength(stackBean.getCharspacing(), stackBean.getStyle().getMathsize());
            rowSpaces = (int)LengthUtil.getLength(stackBean.getRowspacing(), stackBean.getStyle().getMathsize());
        }

        public override void positionChildren() {
            // The widest digit sets one shared column width for the carries, the lines and the row
            // layout, which starts at the top inside margin.
            actualWidth = calculateMaxDigitWidth();
            postionCarriesAndLines(actualWidth);
            positionGroup(getInsideMarginTop(), maxNumberOfColumns, actualWidth, colSpaces,
                          rowSpaces, stackBean.getCharalign());
        }

        public override void calculateAxisLine() {
            int nbOfRowLines = getNbOfRowLines();

            // "axis" and "center" both use a row's own axis when the row number is in range,
            // measured as the row's y plus its axis. Otherwise the axis is half the content
            // height, for example 20 for a height of 40.
            bool yEnd = ("axis".Equals(align))
                   || ("center".Equals(align));
            if (yEnd) {
                yEnd = (rowNumberAlign > 0) && (rowNumberAlign <= nbOfRowLines);
                if (yEnd) {
                    SRowPanel line = getRowLine(rowNumberAlign - 1);
                    contenu.setAxis(line.getY() + line.getAxis());
                    return;
                }

                yEnd = (rowNumberAlign < 0) && ((nbOfRowLines + rowNumberAlign) > 0);
                if (yEnd) {
                    SRowPanel line = getRowLine(nbOfRowLines + rowNumberAlign);
                    contenu.setAxis(line.getY() + line.getAxis());
                    return;
                }
            }

            contenu.setAxis(contenu.getContenuHeight() / 2);

        }
        public override void calculateBaseline() {
            int nbOfRowLines = getNbOfRowLines();

            // "baseline" with an in-range row uses that row's y plus its baseline, and leaves the
            // baseline unchanged when the row has none. With no usable row it falls through and
            // ends as NOT_SET_VALUE.
            bool yEnd = "baseline".Equals(align);
            if (yEnd) {
                yEnd = (rowNumberAlign > 0) && (rowNumberAlign <= nbOfRowLines);
                if (yEnd) {
                    SRowPanel line = getRowLine(rowNumberAlign - 1);
                    yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                    if (yEnd) {
                        contenu.setBaseline(line.getY() + line.getBaseline());
                    }

                    return;
                }
                yEnd = (rowNumberAlign < 0) && ((nbOfRowLines + rowNumberAlign) > 0);
                if (yEnd) {
                    SRowPanel line = getRowLine(nbOfRowLines + rowNumberAlign);
                    yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                    if (yEnd) {
                        contenu.setBaseline(line.getY() + line.getBaseline());
                    }

                    return;
                }
            }

            // "top" uses the chosen row's top edge and "bottom" uses its bottom edge, each only if
            // that row has a baseline. Without a usable row they fall back to 0 and to the full
            // content height.
            yEnd = ("top".Equals(align));
            if (yEnd) {
                yEnd = (rowNumberAlign > 0) && (rowNumberAlign <= nbOfRowLines);
                if (yEnd) {
                    SRowPanel line = getRowLine(rowNumberAlign - 1);
                    yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                    if (yEnd) {
                        contenu.setBaseline(line.getY());
                    }
                }
                else {
                    yEnd = (rowNumberAlign < 0) && ((nbOfRowLines + rowNumberAlign) > 0);
                    if (yEnd) {
                        SRowPanel line = getRowLine(nbOfRowLines + rowNumberAlign);
                        yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                        if (yEnd) {
                            contenu.setBaseline(line.getY());
                        }

                    }
                    else
                        contenu.setBaseline(0);
                }

            }
            else {
                yEnd = "bottom".Equals(align);
                if (yEnd) {
                    yEnd = (rowNumberAlign > 0) && (rowNumberAlign <= nbOfRowLines);
                    if (yEnd) {
                        SRowPanel line = getRowLine(rowNumberAlign - 1);
                        yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                        if (yEnd) {
                            contenu.setBaseline(line.getY() + line.getHeight());
                        }
                    }
                    else {
                        yEnd = (rowNumberAlign < 0) && ((nbOfRowLines + rowNumberAlign) > 0);
                        if (yEnd) {
                            SRowPanel line = getRowLine(nbOfRowLines + rowNumberAlign);
                            yEnd = (line.getBaseline() != RendererManager.NOT_SET_VALUE);
                            if (yEnd) {
                                contenu.setBaseline(line.getY() + line.getHeight());
                            }
                        }
                        else
                            contenu.setBaseline(contenu.getContenuHeight());
                    }
                }
                else
                    contenu.setBaseline(RendererManager.NOT_SET_VALUE);
            }
        }

        public override void calculateSuperscriptLine() {
            // The superscript line sits at the full content height.
            contenu.setSuperscriptline(contenu.getContenuHeight());
        }


        public virtual int getRowSpaces() {
            return rowSpaces;
        }

        public virtual List getAllLines() {
            // Returns a new list on each call, filled by getLines.
            List allLines = new ArrayList();
            getLines(allLines);
            return allLines;
        }

    }
}
