/*
 * Converts table beans to LaTeX and OMML text, and rewrites LaTeX-style array and matrix XML nodes
 * into a MathML mtable in place. processToLatex chooses between a run of display equations and an
 * array environment; the display path uses verifyIfNumbering, hasNumber and isNewLine on each
 * odd-indexed row. processToMathML dispatches on the node name to createFence, which wraps the
 * node in an mfenced element and then calls processArray. processArray turns "newline" and "&"
 * markers into rows and cells, and addAlignAttribute sets each cell's alignment from an optional
 * trailing param child. processToOmml writes one eqArr with one e element per row.
 */
namespace quaberia.conversion.managers {
using System;
using System.Windows.Forms;
using java.util;

using quaberia.common;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.implspec;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
/** Managers rules for handling Tables beans when converting to other formats */
public class TableBeanManager:BaseManager {
	/** Converts to latex and processes a matrixBean.
	 * @param  bean the matrixBean
	 * @param  lStyle the latex styles
	 * @return the converted output string
	 */ 
	public static String processToLatex(TableBean bean, LatexDefaultStyle lStyle) {
		// A table directly under the math bean, outside math mode, is written as separate lines
		// rather than an array; rows 0, 2, 4… are appended as plain text and rows 1, 3, 5… become
		// equation, newline or \[ \] blocks.
		if (bean.getParentBean() is MathBean &&  !lStyle.isMathMode()) {
			bool numbering = verifyIfNumbering(bean);
			StringBuffer table = new StringBuffer(""); 
			for (int i = 0; i < bean.getChildren().size(); i++) {
				TrBean child = (TrBean) bean.getChildren().get(i);
				String value = TrBeanManager.processMathMode(child, lStyle);
				if (i % 2 == 0) {
					table.append(" " + value + " ");	
				} else {
					// hasNumber reads the second cell, which verifyIfNumbering has already
					// required of every row when numbering is true.
					if (numbering && hasNumber(child)) {
						value = LatexDispatch.cleanupForMathMode(value);
						table.append("\\begin{equation}" + value + "\\end{equation}");						
					}else if(isNewLine(child)){
						table.append("\\newline" + value);
					}else {
						value = LatexDispatch.cleanupForMathMode(value);
						table.append("\\[" + value + "\\]");
					}
				}
			}
			return StringUtil.trim(table.toString());
		} else {
			StringBuffer sb = new StringBuffer("");	
			// displayAlignTag returns an empty string when every column is centred; the array
			// still needs its spec, one 'c' per cell of the first row.
			String align = displayAlignTag(bean);
			if (align.Length == 0) align = "{" + new String('c', ((MathMLBean) bean.getChildren().get(0)).getChildren().size()) + "}";
			sb.append("\\begin{array}"+align);
			sb.append(buildTable(bean, lStyle));
			sb.append("\\end{array}");
			return StringUtil.trim(sb.toString());
		}
	}
	/** Build matrixBean form .
	 * @param  bean the matrixBean
	 * @param  lStyle the latex styles
	 * @return the converted output string
	 */ 
	public static String buildTable(TableBean bean, LatexDefaultStyle lStyle) {
		StringBuffer matrix = new StringBuffer("");

		// Rows are joined by "\\ " only between rows, so three rows give two separators and no
		// trailing one.
		for (int i = 0; i < bean.getChildren().size(); i++) {
			TrBean child = (TrBean) bean.getChildren().get(i);
			String value = LatexDispatch.process(child, lStyle);
			value = singleSpaceOperators(value);
			matrix.append(value);
			if (i < bean.getChildren().size() - 1)
				matrix.append("\\\\ ");
		} 
		return matrix.toString();
	}
	
	public static String displayAlignTag(TableBean bean){
		String op = "";
		bool isValid = false;
		// Only the first row is inspected; each cell contributes the first letter of its
		// columnalign, or 'c' when it has none. Cells aligned "left", unset and "right" give
		// "{lcr}", and all-centred cells give "".
		for (int i = 0; i < 1; i++) {
			TrBean child = (TrBean) bean.getChildren().get(i);
			for (int j = 0; j < child.getChildren().size(); j++) {
				TdBean td = (TdBean) child.getChildren().get(j);
		     	if(td.getColumnalign() != null && td.getColumnalign().Length > 0){
		     		char align = td.getColumnalign()[0];
					op = op + align;
					if(!('c'.Equals(align))){
						isValid = true;
					}
				}else{
					op = op + "c";
				}
			}
		}
		
		if(!isValid)return "";
		return "{"+op+"}";
	}
	/// <summary>
	/// A one-cell row counts as a text line when its cell holds more than one bean and any of them
	/// is italic, except for a two-bean cell made of a space bean followed by an italic bean.
	/// </summary>
	private static bool isNewLine(TrBean trBean){
		if(trBean.getChildren().size() != 1)return false;
		TdBean child = (TdBean) trBean.getChildren().get(0);
		if(child.getChildren().size() == 1)return false;
		if(child.getChildren().size() == 2){
			MathMLBean first = (MathMLBean) child.getChildren().get(0);
			MathMLBean second = (MathMLBean) child.getChildren().get(1);
			if(first is SpaceBean && MathMLStyle.isItalic(second.getStyle().getMathvariant()))return false;
		}

		for(int i=0; i<child.getChildren().size(); i++)
		{
			MathMLBean c = (MathMLBean) child.getChildren().get(i);
			if(MathMLStyle.isItalic(c.getStyle().getMathvariant()))return true;
		}
		return false;
	}
	
	/// <summary>
	/// The number cell is the second cell; it counts as present when it holds any bean.
	/// </summary>
	private static bool hasNumber(TrBean child){
		TdBean st = (TdBean) child.getChildren().get(1);
		if(st.getChildren().size() == 0)return false;
		return true;
	}
	
	/// <summary>
	/// Numbering needs every row to have exactly two cells, with the second either empty or holding
	/// a single text bean. It is true only once a later number parses to one more than the number
	/// before it. A mismatch returns false, and text that does not parse as an int is ignored.
	/// </summary>
	public static bool verifyIfNumbering(TableBean bean){
		bool hasNumbers = false;
		String lastValue = null;
		for (int i = 0; i < bean.getChildren().size(); i++) {
			TrBean child = (TrBean) bean.getChildren().get(i);
			if(child.getChildren().size() != 2)return false;
			TdBean std = (TdBean) child.getChildren().get(1);
			if(std.getChildren().size() == 0){
				continue;
			}
			if(std.getChildren().size() > 1)return false;
			MathMLBean num = (MathMLBean) std.getChildren().get(0);
			if(!(num is TBean))return false;
			TBean st = (TBean) num;
			String tableNum = st.getText();
			// Surrounding parentheses are stripped, so "(1)" and "(2)" compare as 1 and 2 and make
			// the result true.
			if(tableNum.IndexOf("(") == 0 && tableNum.IndexOf(")") == (tableNum.Length -1)){
				tableNum = tableNum.Substring(1,tableNum.Length - 2);
			}
			if(lastValue == null){
				lastValue = tableNum;
			}else{
				// A failed parse leaves lastValue unchanged, so if the first number is not an int
				// every later comparison also fails and the result stays false.
				try{
					int last = int.Parse(lastValue);
					int current = int.Parse(tableNum);
					if(last + 1 != current)return false;
					hasNumbers = true;
					lastValue = tableNum;
				}catch(Exception){
					
				}
			}
		}
		return hasNumbers;
	}
	
	private static String singleSpaceOperators(String value){
		return value;
	}
	
	/** Converts to OMML and processes a table bean.
	 * @param  bean the table bean
	 * @param  level the indentation level
	 * @return the converted output string
	 */
	public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
		StringBuffer sb = new StringBuffer("");
		
		// An eqArrPr with an empty ctrlPr is written before the rows, each level indented one step
		// deeper.
		sb.append(addTabs(level) + "<"+info.getNamespace()+"eqArr>\n");
		
		sb.append(addTabs(level + 1) + "<"+info.getNamespace()+"eqArrPr>\n");
		sb.append(addTabs(level + 2) + "<"+info.getNamespace()+"ctrlPr>\n");
		sb.append(addTabs(level + 2) + "</"+info.getNamespace()+"ctrlPr>\n");
		sb.append(addTabs(level + 1) + "</"+info.getNamespace()+"eqArrPr>\n");
		
		for(int i=0; i<bean.getChildren().size(); i++){
			TrBean child = (TrBean) bean.getChildren().get(i);
			sb.append(addTabs(level + 1) + "<"+info.getNamespace()+"e>\n");
				for(int j=0; j<child.getChildren().size(); j++){
					TdBean tc = (TdBean) child.getChildren().get(j);
					for(int k=0; k<tc.getChildren().size(); k++){
						MathMLBean mc = (MathMLBean) tc.getChildren().get(k);
						// All cells of a row are written into the same e element, one after
						// another, each bean getting the value of copyInfoRTagAndRow(info) rather
						// than info itself.
						sb.append(ConvertFromMathMLtoOMML.processBeans(mc, level + 2, copyInfoRTagAndRow(info)));
					}
				}
			sb.append(addTabs(level + 1) + "</"+info.getNamespace()+"e>\n");			
		}
		sb.append(addTabs(level) + "</"+info.getNamespace()+"eqArr>\n");
		
		// The caller's info is changed after writing, so callers reading parentMrow see false.
		info.setParentMrow(false);

		return sb.toString();
	}
	
	/** Converts a matrix or array node to MathML.
	 * @param  node the node
	 * @return always false
	 */
	public static bool processToMathML(XML node) {
	    // Every path returns false, including nodes without a name and unrecognised names, which
	    // are left untouched.
	    if(node.name() == null)return false;
		if (node.name().Equals("array")) {
		   	processArray(node, 'c');
		} else if (node.name().Equals("matrix")) {
		   	createFence(node, 'c');
		} else if (node.name().Equals("smallmatrix")) {
		   	// smallmatrix is a centred matrix whose fence gets mathsize 50%.
		   	XML fence = createFence(node, 'c');
		   	XMLUtils.xmlSetAttribute(fence, "mathsize", "50%");
		} else if (node.name().Equals("bmatrix")) {
		   	XML fence = createFence(node, 'c');
		   	XMLUtils.xmlSetAttribute(fence, "open", "[");
		   	XMLUtils.xmlSetAttribute(fence, "close", "]");
		} else if (node.name().Equals("Bmatrix")) {
		   	XML fence = createFence(node, 'c');
		   	XMLUtils.xmlSetAttribute(fence, "open", "{");
		   	XMLUtils.xmlSetAttribute(fence, "close", "}");
		} else if (node.name().Equals("case")) {
		    // case defaults cells to left alignment and sets only an opening brace.
		    XML fence = createFence(node, 'l');
		   	XMLUtils.xmlSetAttribute(fence, "open", "{");
		} else if (node.name().Equals("vmatrix")) {
		    XML fence = createFence(node, 'c');
		   	XMLUtils.xmlSetAttribute(fence, "open", "|");
		   	XMLUtils.xmlSetAttribute(fence, "close", "|"); 		    
		} else if (node.name().Equals("Vmatrix")) {
		    XML fence = createFence(node, 'c');
		   	XMLUtils.xmlSetAttribute(fence, "open", "&Verbar;");
		   	XMLUtils.xmlSetAttribute(fence, "close", "&Verbar;"); 		    
		} 
		return false;
	}
	
	public static XML createFence(XML node, char defalutAlign){
	    XML mfenced = new XML();
        mfenced.setName("mfenced");
        // The fence is inserted after the node before the node is removed, so it takes the node's
        // position in the parent; the node then becomes the fence's child.
        node.parent().insertChildAfter(node, mfenced);
        XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
        mfenced.appendChild(node);
        processArray(node, defalutAlign);
        return mfenced;
	}
	public static void processArray(XML node, char defalutAlign){
		XML[] datas = node.children();
		String align = "";
		if (datas.Length > 0) {
			// Column letters come from a trailing "param" child; it is deleted and the children
			// re-read so it never lands in a cell.
			XML data = datas[datas.Length - 1];
			if ("param".Equals(data.name())) {
				align = data.text();
             	XMLUtils.xmlDeleteChild(node, data.childIndex());
				datas = node.children();
			}
		}	
		// The node is renamed in place, and a first row and cell are created before the loop so
		// content before any marker has somewhere to go.
		node.setName("mtable");
		XML mtr = new XML();
	    mtr.setName("mtr");
	    node.appendChild(mtr);
		int index = 0;
		XML mtd = new XML();
	    mtd.setName("mtd");
		addAlignAttribute(align, index, mtd, defalutAlign);
		mtr.appendChild(mtd);
		for (int i = 0; i < datas.Length; i++) {
		    XML data = datas[i];
		    // Index 0 is always the current data item, since new rows are appended after the
		    // original children; the item is then moved into the current cell.
		    XMLUtils.xmlDeleteChild(node, 0);
            if(data.name() != null){
            	// A newline marker starts a new row and resets the column index to 0; the marker
            	// itself is not copied.
            	if (data.name().Equals("newline")) {
            		mtr = new XML();
	    			mtr.setName("mtr");
	    			node.appendChild(mtr);
            		index = 0;
					mtd = new XML();
	    			mtd.setName("mtd");
	    			mtr.appendChild(mtd);
	    			addAlignAttribute(align, index, mtd, defalutAlign);
		        	continue;
            	}
            	// An mo holding "&" opens the next cell in the same row and advances the column
            	// index used for alignment.
            	if (data.name().Equals("mo") && "&".Equals(data.text())){
		            index++;
		            mtd = new XML();
	    			mtd.setName("mtd");
	    			mtr.appendChild(mtd);
	    			addAlignAttribute(align, index, mtd, defalutAlign);
		            continue;
            	}
            }
            mtd.appendChild(data);
		}
	}
	
	/// <summary>
	/// Letters are trimmed and lowercased; a column past the end reuses the last letter, so "lr"
	/// gives 'r' for column 3. Only 'l' and 'r' set columnalign, so 'c' and any other letter leave
	/// the attribute unset.
	/// </summary>
	private static void addAlignAttribute(String align, int column, XML td, char defalutAlign){
		align = StringUtil.trim(align);
		align = align.ToLower();
		char alignChar = defalutAlign;
		if(align.Length > 0){
			if(align.Length > column){
				alignChar = align[column];
			} else {
				alignChar = align[align.Length - 1];
			}
		}
		if('l' == alignChar){
			XMLUtils.xmlSetAttribute(td, "columnalign", "left");
		} else if('r' == alignChar){
			XMLUtils.xmlSetAttribute(td, "columnalign", "right");
		}
	}

}}
