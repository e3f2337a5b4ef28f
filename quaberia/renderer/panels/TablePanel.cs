/*
 * Lays out a MathML table: it reads the table attributes from the bean, pads every row to the same
 * number of cells with span and empty placeholder cells, sizes columns and rows, positions each
 * row, then sets the axis, baseline and superscript line and adds grid-line shapes. The
 * constructor fixes the frame margins and the align setting. positionChildren fills columnsWidth,
 * rowsHeight, colSpaces and rowSpaces, and endCalculateDimension reads them, so it must run
 * afterwards. positionChildren stretches cell content only on its first call and returns early if
 * that stretch changed the dimension.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.implspec;
using java.util;
using System.Windows.Forms;

namespace quaberia.renderer.panels
{


	using TableBean = quaberia.common.mathml.beans.TableBean;
	using QuabeRiaTransform = quaberia.implspec.QuabeRiaTransform;
	using LengthUtil = quaberia.common.dict.LengthUtil;
	using StringUtil = quaberia.common.util.StringUtil;
	public class TablePanel : Panel
	{

		private TableBean tableBean = null;
		private Contenu contenu = null;
		/// <summary>
		/// Zero means the column count has not been computed yet; positionChildren computes it
		/// once.
		/// </summary>
		private int maxNumberOfColumns = 0;
		/// <summary>
		/// Indexed by column, sized maxNumberOfColumns; spanning cells widen the columns under
		/// them.
		/// </summary>
		private int[] columnsWidth = null;// 各列の幅

		/// <summary>
		/// Indexed by row; with equalrows every entry becomes the tallest row's height.
		/// </summary>
		private int[] rowsHeight = null;// 各行の高さ

		/// <summary>
		/// Sized by column count; rowSpaces below is sized by row count, and both come from
		/// getMultipleLengthValues.
		/// </summary>
		private int[] colSpaces = null;
		// 列間のスペース

		private int[] rowSpaces = null;
		// 行間のスペース

		private string align = null;// 表全体の書き方

		/// <summary>
		/// 1-based row number from the align attribute: positive counts from the first row,
		/// negative from the last, 0 means no row was given.
		/// </summary>
		private int rowNumberAlign = 0;// rowに対してのalign位置

		/// <summary>
		/// Set after the first call so cell content is stretched to the column widths only once per
		/// instance.
		/// </summary>
		private bool stretchedH = false;



		/**
		 * コンストラクタ
		 * @param _bean
		 */
		public TablePanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
		{
			// setFrameSpaces and setAlign both read tableBean, so the cast must come first.
			this.tableBean =(TableBean) getBean();
			contenu = getContenu();
			setFrameSpaces();
			setAlign();
		}



		private void setAlign()
		{
			if (tableBean.getAlign() != null)
			{
				// Spaces are removed before splitting on the first comma: "axis,-1" gives align
				// "axis" and rowNumberAlign -1, while "top" leaves rowNumberAlign at 0.
				string s = tableBean.getAlign();
				s = StringUtil.replace(s, " ","");
				if (StringEx.JavaIndexOf(s, ",") == -1)
				{
					align = s;
				}
				else
				{
					align = StringEx.JavaSubstring(s, 0, StringEx.JavaIndexOf(s, ","));
					string number = StringEx.JavaSubstring(s, StringEx.JavaIndexOf(s, ",") + 1, s.Length);
					rowNumberAlign = QuabeRiaTransform.getIntegerValue(number, 0);
				}
			}
		}


		public override void positionChildren()
		{
			// getNumberOfColumns inserts placeholder cells into the row lists, so it runs only
			// while the count is still 0.
			if (maxNumberOfColumns == 0)
			{
				maxNumberOfColumns = getNumberOfColumns();
			}
			//各列幅を取得
			string[] columnWidthSettings = getMultipleStringValues(tableBean.getColumnwidth(), maxNumberOfColumns);

			colSpaces = getMultipleLengthValues(tableBean.getColumnspacing(), maxNumberOfColumns, tableBean.getStyle().getMathsize());

			rowSpaces = getMultipleLengthValues(tableBean.getRowspacing(), contenu.getPanelChildren().size(), tableBean.getStyle().getMathsize());

			// Every row gets the same spacing arrays plus its own index before the widths are
			// measured.
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				tr.setRowSpaces(rowSpaces);
				tr.setColumnSpaces(colSpaces);
				tr.setLineIndex(i);
			}
			columnsWidth = getActualColumnsWidth(maxNumberOfColumns, colSpaces);
			// After stretching, a changed dimension ends this pass before any heights or positions
			// are set.
			if (!this.stretchedH) {
				for (int i = 0; i < contenu.getPanelChildren().size(); i++)
				{
					TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
					tr.stretchTdContent(columnsWidth);
				}
				stretchedH = true;

				if (this.isChangedDimension())
				{
					return;
				}
			}

			// Sums the widths plus the spaces between columns: widths 10, 20, 30 with spaces 4, 4
			// give 68.
			int tableWidth = getMaxTableWidth(columnWidthSettings, columnsWidth, colSpaces);

			//各行のalign
			string[] rowAlign = getMultipleStringValues(tableBean.getRowalign(), contenu.getPanelChildren().size());

			//各列のalign
			string[] columnAlign = getMultipleStringValues(tableBean.getColumnalign(), maxNumberOfColumns);

			int nLines = contenu.getPanelChildren().size();
			rowsHeight = new int[nLines];
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				tr.calculateHeight();
				rowsHeight[i] = tr.getHeight();
			}

			//if "equalrows" is true all rows have same height (equil to that of the highest row)
			bool equalRows = false;
			// Only the exact string "true" turns on equal rows.
			if ("true".Equals(tableBean.getEqualrows()))
			{
				equalRows = true;
			}
			if (equalRows)
			{
				int _max = 0;
				for (int i = 0; i < rowsHeight.Length; i++)
				{
					if (rowsHeight[i] > _max)
					{
						_max = rowsHeight[i];
					}
				}
				for (int i = 0; i < rowsHeight.Length; i++)
				{
					rowsHeight[i] = _max;
				}
			}
			// Each row may return a new height array that accounts for cells spanning several
			// rows, so the result is fed to the next row.
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				rowsHeight = tr.adjustHeightRowspan(rowsHeight, equalRows);
			}

			// Row tops build up from the top margin: margin 2, heights 10 and 12, spacing 3 put
			// the rows at y 2 and 15.
			int y = getInsideMarginTop();
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				tr.positionCellsOnX(columnsWidth, colSpaces, tableWidth, columnAlign);
				tr.positionCellsOnY(rowAlign[i], tableBean.getEqualrows(), rowsHeight);
				tr.setY(y);
				tr.setX(getInsideMarginLeft());
				y += rowsHeight[i] + rowSpaces[i];
			}
		}
		/* (非 Javadoc)
		 * @see quaberia.renderer.panels.Panel#calculateAxisLine()
		 */
		public override void calculateAxisLine()
		{
			int nLines = contenu.getPanelChildren().size();
			if ("axis".Equals(align) || "center".Equals(align))
			{//アラインがaxisまたはcenterが設定してあれば
				// Row 2 of 3 uses index 1; -1 with 3 rows uses index 2, the last row.
				if (this.rowNumberAlign > 0 && this.rowNumberAlign <= nLines)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(this.rowNumberAlign - 1);
					contenu.setAxis(tr.getY() + tr.getAxis());
					return;
				}
				else if (rowNumberAlign < 0 && nLines + rowNumberAlign > 0)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(nLines + rowNumberAlign);
					contenu.setAxis(tr.getY() + tr.getAxis());
					return;
				}
			}
			// With no usable row, the axis sits at half the content height.
			contenu.setAxis(contenu.getContenuHeight() / 2);
		}

		/* (非 Javadoc)
		 * @see quaberia.renderer.panels.Panel#calculateBaseline()
		 */
		public override void calculateBaseline()
		{
			int nLines = contenu.getPanelChildren().size();
			if ("baseline".Equals(align))
			{//アラインがbaselineが設定してある
				// Uses the chosen row's baseline, shifted by that row's y; if the row has no
				// baseline, the content baseline is left unchanged.
				if (this.rowNumberAlign > 0 && this.rowNumberAlign <= nLines)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(this.rowNumberAlign - 1);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY() + tr.getBaseline());
					}
					return;
				}
				else if (rowNumberAlign < 0 && nLines + rowNumberAlign > 0)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(nLines + rowNumberAlign);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY() + tr.getBaseline());
					}
					return;
				}
				// "baseline" with no usable row marks the baseline as unset.
				contenu.setBaseline(RendererManager.NOT_SET_VALUE);
			}
			else if ("top".Equals(align))
			{
				// "top" puts the baseline at the chosen row's top edge, or at 0 when no row is
				// given.
				if (rowNumberAlign > 0 && rowNumberAlign <= nLines)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(rowNumberAlign - 1);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY());
					}
				}
				else if (rowNumberAlign < 0 && nLines + rowNumberAlign > 0)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(nLines + rowNumberAlign);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY());
					}
				}
				else
				{
					contenu.setBaseline(0);
				}
			}
			else if ("bottom".Equals(align))
			{
				// "bottom" uses the chosen row's bottom edge, or the full content height when no
				// row is given.
				if (rowNumberAlign > 0 && rowNumberAlign <= nLines)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(rowNumberAlign - 1);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY() + tr.getHeight());
					}
				}
				else if (rowNumberAlign < 0 && nLines + rowNumberAlign > 0)
				{
					TrPanel tr = (TrPanel)contenu.getPanelChildren().get(nLines + rowNumberAlign);
					if (tr.getBaseline() != RendererManager.NOT_SET_VALUE)
					{
						contenu.setBaseline(tr.getY() + tr.getHeight());
					}
				}
				else
				{
					contenu.setBaseline(contenu.getContenuHeight());
				}
			}
			else
			{
				// Any other align value leaves the baseline unset.
				contenu.setBaseline(RendererManager.NOT_SET_VALUE);
			}
		}

		/* (非 Javadoc)
		 * @see quaberia.renderer.panels.Panel#calculateSuperscriptLine()
		 */
		public override void calculateSuperscriptLine()
		{
			// The superscript line is placed at the full content height.
			contenu.setSuperscriptline(contenu.getContenuHeight());
		}

		/**
		 * 演算後の処理
		 * 主に線を引く等
		 */
		public override void endCalculateDimension()
		{
			// Line styles are spread over columns and rows in the same way as the spacings in
			// positionChildren.
			string[] allColLines = getMultipleStringValues(tableBean.getColumnlines(), maxNumberOfColumns);
			string[] allColLinesColor = getMultipleStringValues(tableBean.getColumnlinescolor(), maxNumberOfColumns);
			int[] allColLinesThickness = getMultipleLengthValues(tableBean.getColumnlinesthickness(), maxNumberOfColumns, tableBean.getStyle().getMathsize());
			int nLines = contenu.getPanelChildren().size();
			string[] allRowLines = getMultipleStringValues(tableBean.getRowlines(), nLines);
			string[] allRowLinesColor = getMultipleStringValues(tableBean.getRowlinescolor(), nLines);
			int[] allRowLinesThickness = getMultipleLengthValues(tableBean.getRowlinesthickness(), nLines, tableBean.getStyle().getMathsize());
			// h follows the current y position, starting at the top margin.
			int h = getInsideMarginTop();
			int lineIndex = 0;
			for (int i = 0; i < nLines; i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				// Vertical line shapes are requested row by row and added to the content's shape
				// list.
				java.util.List vShapes = tr.drawVLineForCells(allColLines, nLines, lineIndex, h, allColLinesThickness, allColLinesColor, columnsWidth, colSpaces, rowsHeight, getInsideMarginLeft(), getInsideMarginTop());
				for (int vv = 0; vv < vShapes.size(); vv++)
				{
					contenu.getShapeList().add(vShapes.get(vv));
				}
				// The row spacing is split around the rule: a spacing of 5 advances h by 2 before
				// the line and by 3 after it, 5 in total.
				h = h + rowsHeight[i] + rowSpaces[i] / 2;
				// Horizontal rules are drawn only between rows, never below the last one.
				if (i < nLines - 1)
				{
					string hRule = allRowLines[i];
					if ((hRule != null) && !"none".Equals(hRule))
					{
						java.util.List rShapes = tr.drawHLineForCells(hRule, lineIndex, h, allRowLinesThickness[i], allRowLinesColor[i], columnsWidth, colSpaces);
						for (int vv = 0; vv < rShapes.size(); vv++)
						{
							contenu.getShapeList().add(rShapes.get(vv));
						}
					}
				}
				h = h + (rowSpaces[i] - rowSpaces[i] / 2);
			}
		}


		/**
		 * フレームのスペースを取得する
		 */
		private void setFrameSpaces()
		{
			// Without framespacing, the margins are left as they are.
			if (tableBean.getFramespacing() == null)
			{
				return;
			}
			string framespacing = tableBean.getFramespacing();
			// Double spaces are reduced once before splitting on single spaces.
			framespacing = StringUtil.replace(framespacing, "  "," ");

			string[] spacingA =  framespacing.Split(' ');

			//左右上下にスペース
			if (spacingA.Length == 1)
			{
				// One value sets all four margins.
				int s = (int)LengthUtil.getLength(spacingA[0], tableBean.getStyle().getMathsize());
				setInsideMarginLeft(s);
				setInsideMarginRight(s);
				setInsideMarginTop(s);
				setInsideMarginBottom(s);
			}
			//左右＆上下にスペース
			else if (spacingA.Length == 2)
			{
				// Two values: the first sets left and right, the second top and bottom.
				int s1 = (int)LengthUtil.getLength(spacingA[0], tableBean.getStyle().getMathsize());
				int s2 = (int)LengthUtil.getLength(spacingA[1], tableBean.getStyle().getMathsize());
				setInsideMarginLeft(s1);
				setInsideMarginRight(s1);
				setInsideMarginTop(s2);
				setInsideMarginBottom(s2);
			}
			else if (spacingA.Length == 4)
			{
				// Four values go in top, right, bottom, left order; any other count leaves the
				// margins unchanged.
				int t = (int)LengthUtil.getLength(spacingA[0], tableBean.getStyle().getMathsize());
				int r = (int)LengthUtil.getLength(spacingA[1], tableBean.getStyle().getMathsize());
				int b = (int)LengthUtil.getLength(spacingA[2], tableBean.getStyle().getMathsize());
				int l = (int)LengthUtil.getLength(spacingA[3], tableBean.getStyle().getMathsize());
				setInsideMarginLeft(l);
				setInsideMarginRight(r);
				setInsideMarginTop(t);
				setInsideMarginBottom(b);
			}
		}
		/**
		 * columnWidthSettingから実際の幅リストを作り返す
		 */
		private int getMaxTableWidth(string[] columnWidthSettings, int[] _actualWidth, int[] _colSpaces)
		{
			// Adds each column width plus the spacing before every column except the first.
			int _max = 0;
			for (int i = 0; i < _actualWidth.Length; i++)
			{
				if (i > 0)
				{
					_max = _max + _colSpaces[i - 1];
				}
				_max = _max + _actualWidth[i];
			}

			return _max;
		}

		private int[] getActualColumnsWidth(int maxNumberOfColumns, int[] _colSpaces)
		{
			int numberOfColumns = maxNumberOfColumns;
			int[] width = new int[numberOfColumns];
			// First pass: each column takes the widest cell with colspan 1; rows with fewer cells
			// are skipped.
			for (int k = 0; k < numberOfColumns; k++)
			{
				int max = 0;
				for (int j = 0; j < contenu.getPanelChildren().size(); j++)
				{
					TrPanel tr = (TrPanel) contenu.getPanelChildren().get(j);
					List tds = tr.getContenu().getPanelChildren();
					if (k > tds.size() - 1)
					{
						continue;

					}
					int _w = 0;
					TdPanel td = (TdPanel) tds.get(k);
					if (td.getColspan() == 1)
					{
						_w = td.getWidth();
					}
					if (max < _w)
					{
						max = _w;
					}
				}
				width[k] = max;
			}

			// Second pass: a spanning cell wider than its columns plus the spaces between them
			// spreads the shortfall evenly over those columns.
			for (int i = 0; i < maxNumberOfColumns; i++)
			{
				for (int j = 0; j < contenu.getPanelChildren().size(); j++)
				{
					TrPanel tr = (TrPanel) contenu.getPanelChildren().get(j);
					List tds = tr.getContenu().getPanelChildren();
					if (i > tds.size() - 1)
					{
						continue;
					}
					if (tds.get(i) is EmptyTdPanel)
					{
						continue;
					}
					TdPanel td = (TdPanel) tds.get(i);
					if (td.getColspan() > 1)
					{
						int _w = 0;
						for (int kk = i; kk < i + td.getColspan(); kk++)
						{
							if (kk > i)
							{
								_w = _w + _colSpaces[kk - 1];
							}
							_w = _w + width[kk];
						}
						// Example: a 50-wide cell over columns of 20 and 20 with spacing 4 gives
						// 44, so 3 is added to each column, making 23 and 23; any remainder from
						// the integer division is dropped.
						if (_w <= td.getWidth())
						{
							//各列の長さを伸長する
							int w = (td.getWidth() - _w) / td.getColspan();
							for (int kk = i; kk < i + td.getColspan(); kk++)
							{
								width[kk] = width[kk] + w;
							}
						}
					}
				}
			}
			// With equalcolumns "true", every column takes the widest column's width.
			if ("true".Equals(tableBean.getEqualcolumns()))
			{
				int _max = 0;
				for (int i = 0; i < width.Length; i++)
				{
					if (_max < width[i])
					{
						_max = width[i];
					}
				}
				for (int i = 0; i < width.Length; i++)
				{
					width[i] = _max;
				}
			}
			return width;
		}

		/**
		 * 最大Tdを見つける
		 */
		private int getNumberOfColumns()
		{
			// Cells are added to the row lists here, so later loops see the added cells as well.
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel)contenu.getPanelChildren().get(i);
				List tdV = tr.getContenu().getPanelChildren();
				for (int j = 0; j < tdV.size(); j++)
				{
					if (tdV.get(j) is EmptyTdPanel)
					{
						continue;
					}
					TdPanel td = (TdPanel)tdV.get(j);
					int numberOfColumnCell = td.getColspan();
					int numberOfRowCell = td.getRowspan();
					// For colspan n, n-1 span placeholders go right after the spanning cell in its
					// own row.
					for (int k = 0; k < (numberOfColumnCell - 1); k++)
					{
						tdV.add(j + 1, new SpanTdPanel(tr, td));
					}
					// For rowspan, colspan placeholders go in at the same index in each following
					// row, stopping at the last row.
					for (int k = 0; k < numberOfRowCell - 1; k++)
					{
						int nextLine = i + k + 1;
						if (nextLine > (contenu.getPanelChildren().size() - 1))
						{
							break;
						}
						TrPanel nextTr = (TrPanel)contenu.getPanelChildren().get(nextLine);
						List nextTdV = nextTr.getContenu().getPanelChildren();
						for (int kk = 0; kk < numberOfColumnCell; kk++)
						{
							nextTdV.add(j, new SpanTdPanel(nextTr, td));
						}
					}
				}
			}
			// The widest row's count becomes the table's column count.
			int max = 0;
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel)contenu.getPanelChildren().get(i);
				if (tr.getNumberOfColumns() > max)
				{
					max = tr.getNumberOfColumns();
				}
			}
			//max値よりtd数が小さい場合emptyリストを+する
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				TrPanel tr = (TrPanel) contenu.getPanelChildren().get(i);
				int diff = max - tr.getNumberOfColumns();
				List tds = tr.getContenu().getPanelChildren();
				// Shorter rows are padded at the end with empty cells so that every row matches
				// the widest one.
				for (int j = 0; j < diff; j++)
				{
					tds.add(new EmptyTdPanel(tr));
				}
				for (int j = 0; j < tds.size(); j++)
				{
					// Each cell records its row and column index for use in later layout steps.
					TdPanel td = (TdPanel)tds.get(j);
					td.setRowline(i);
					td.setColline(j);
				}
			}

			return max;
		}

	}
}
