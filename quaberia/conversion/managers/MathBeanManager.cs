/*
 * Converts a math bean into LaTeX or OMML text and rewrites the outer nodes of an XML tree into
 * MathML form. The two process methods pass each child bean in turn to a dispatcher and join the
 * results. processToMathML renames document and root nodes to math and drops documentclass
 * children. For displayed lines it builds an mtable through moveAllChildrenInTable, which adds
 * rows with addCurrentRow and numbered labels with addlabelToLine; labelNumber is per-thread
 * state, set to 1 for each table and raised by each label. cleanUpMathML flattens a math node
 * whose parent is also a math node.
 */
using System;
using System.Collections.Generic;
using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.conversion.tomathml;
using quaberia.conversion.tomathml.rules;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.managers
{
public class MathBeanManager: BaseManager {
	
	/// <summary>
	/// variable to count label
	/// </summary>
    [ThreadStatic]
    private static int labelNumber;
	/// <summary>
	/// Create String into latex using MathBean
	/// </summary>
	/// <param name="bean">InputBean</param>
	/// <param name="lStyle">LatexDefaultStyle</param>
	/// <returns>Process String into latex</returns>
    public static String processToLatex(MathBean bean, LatexDefaultStyle lStyle) {
        List children = bean.getChildren();
		// An absent or empty child list returns an empty string before the style is read, so
		// lStyle is left as it was.
		if (children == null || children.size() == 0) return ("");
		// lStyle is the caller's object and this method never clears the flag, so math mode stays
		// on after return.
		if (MathMLStyle.isItalic(bean.getStyle().getMathvariant())) {
			lStyle.setMathMode(true);
		}
		StringBuffer str = new StringBuffer("");
		// Every child shares the same lStyle, and each must be a MathMLBean or the cast throws.
		for (int i = 0; i < children.size(); i++)	{
			MathMLBean beanObj = (MathMLBean)children.get(i);
			str.append(LatexDispatch.process(beanObj,lStyle));
		}
		str.append("");
		
		// The flag is tested after all children are processed, so math mode set during a child
		// call also causes wrapping; for example a joined result " x+1 " becomes "$x+1$" if
		// cleanupForMathMode leaves it as it is.
		if (lStyle.isMathMode()) {
			String returnStr = StringUtil.trim(str.toString());
			returnStr = LatexDispatch.cleanupForMathMode(returnStr);
			return("$" + returnStr + "$");
		} else {
			// Outside math mode the joined text is only trimmed, with no delimiters.
			if (children.size() == 1 && 
			    children.get(0) is TableBean) return (StringUtil.trim(str.toString()));
			return (StringUtil.trim(str.toString()));
		}
	}

	/// <summary>
	/// Create String into omml using MathBean
	/// </summary>
	/// <param name="bean">MathBean</param>
	/// <param name="level">Integer</param>
	/// <param name="info">ParentToChildrenInfo</param>
	/// <returns>Process String into omml</returns>
	public static String processToOmml(MathBean bean, int level, ParentToChildrenInfo info) {
		// pass 1
		RowBeanManager.changeNaryBeans(bean);
		
		// changeNaryBeans runs before the children are read, so the loop below sees any change it
		// makes to the bean.
		StringBuffer sb = new StringBuffer("");
		// With a namespace prefix such as m: this writes "<m:oMath>", indented by level.
		sb.append(addTabs(level) + "<" + info.getNamespace() + "oMath>\n");
		// The same info object goes to every child, so this flag and anything a child changes
		// carry on to the next child.
		info.setParentMrow(true);

		List children = bean.getChildren();
		// Unlike processToLatex there is no null check, so getChildren must return a list here; an
		// empty list yields only the open and close tags.
		if (children.size() == 1) {
			MathMLBean child = (MathMLBean)children.get(0);
			sb.append(ConvertFromMathMLtoOMML.processBeans(child, level + 1, info));
		} else if (children.size() > 1) {
			for(int i=0; i<children.size();i++){
			MathMLBean child = (MathMLBean)children.get(i);
			sb.append(ConvertFromMathMLtoOMML.processBeans(child, level + 1, info));
			}
			
		}
		sb.append(addTabs(level) + "</" + info.getNamespace() + "oMath>\n");
		return (sb.toString());
	}
	
	/// <summary>
	/// Move into root node from document node
	/// </summary>
	/// <param name="node">XML</param>
	/// <returns>return true / false</returns>
	public static bool processToMathML(XML node) {
		// Renaming document to root lets the root branch below handle both names.
		if ("document".Equals(node.name())) {
			node.setName("root");
		}
		// children() returns a new array, so deleting from node inside the loop does not skip
		// entries; each documentclass child is removed by its current index.
		XML[] children = node.children();
		for (int i = 0; i < children.Length; i++) {
			XML child = children[i];
			if ("documentclass".Equals(child.name())) {
				XMLUtils.xmlDeleteChild(node, child.childIndex());
			}
		}
		if ("root".Equals(node.name())) {
			node.setName("math");
			// Children are read again because the loop above may have removed some.
			children = node.children();
			if (children.Length == 1) {
				XML child = children[0];
				if (child.name() != null) {
					// The math node becomes italic; a lone display child holding text turns into
					// mtext in place, otherwise it is removed and its children are moved up into
					// math.
					if ("mathdisplay".Equals(child.name()) || "mathinline".Equals(child.name())) {
						XMLUtils.xmlSetAttribute(node, "mathvariant", "italic");
						if (child.text() != null) {
							child.setName("mtext");
						} else {
							XMLUtils.xmlDeleteChild(node, 0); // delete child
							XML[] grandChildren = child.children();
							for (int j = 0; j < grandChildren.Length; j++) {
								node.appendChild(grandChildren[j]);
							}
						}
					} else {//don't have mathdisplay or mathinline as root
						if ("mathdisplaylabel".Equals(child.name())) {
							moveAllChildrenInTable(node, true);
							return (true);
						}
					}
					
					// child.name() is read again here, so a mathinline child that was renamed to
					// mtext above no longer matches; only the no-text case sets display to inline.
					if ("mathinline".Equals(child.name())) {
						XMLUtils.xmlSetAttribute(node, "display", "inline");
					}
				}
			} else {
				//more than 1 child
				if (children.Length > 1) {
					// The scan stops at the first mathdisplaylabel; for example [mtext,
					// mathdisplay, newline] builds a table without a label column.
					bool hasMathDisplay = false;
					bool idMathDisplayLabel = false;
					for (int i = 0; i < children.Length; i++) {
						if ("mathdisplay".Equals(children[i].name())) {
							hasMathDisplay = true;
						} else if ("mathdisplaylabel".Equals(children[i].name())) {
							idMathDisplayLabel = true;
							break;
						}
					}
					
					if (hasMathDisplay || idMathDisplayLabel) {
						moveAllChildrenInTable(node, idMathDisplayLabel);
						return (true);
					}
				}
			}
			
		} else {
			// A mathinline node holding text is replaced in its parent by an italic mtext sibling,
			// so it must have a parent.
			if ("mathinline".Equals(node.name())) {
				if (node.text() == null) {
					node.setName("style");
					XMLUtils.xmlSetAttribute(node, "mathvariant", "italic");
					XMLUtils.xmlSetAttribute(node, "displaystyle", "inline");
				} else {
					XML mtext = new XML();
					// Inserting after node leaves node's own index unchanged, so the delete by
					// childIndex removes node and not the new mtext.
					node.parent().insertChildAfter(node, mtext);
					XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
					mtext.setName("mtext");
					XMLUtils.xmlSetAttribute(mtext, "mathvariant", "italic");
					XMLUtils.xmlSetText(mtext, node.text());
					return (true);
				}
			}
		}
		// False is returned even when nodes were renamed; true only after a table is built or a
		// mathinline node is replaced.
		return (false);
		
	}
	
	/// <summary>
	/// Move into table element from <code>MathBean</code>
	/// </summary>
	/// <param name="node">XML</param>
	/// <param name="idMathDisplayLabel">Boolean</param>
	private static void moveAllChildrenInTable(XML node, bool idMathDisplayLabel) {
		XML[] children = node.children();
		// Deleting index 0 once per child empties node, while the array still holds every removed
		// child for the loop below.
		for (int i = 0; i < children.Length; i++) {
			XMLUtils.xmlDeleteChild(node, 0); // delete child
		}
		
		XML table = new XML();
		table.setName("mtable");
		node.appendChild(table);
		// Each document numbers its labelled lines from one.
		labelNumber = 1;
		XMLUtils.xmlSetAttribute(table, "columnalign", "left");
		// A row exists before the loop, so content before the first newline has a cell.
		XML currentTd = addCurrentRow(table, idMathDisplayLabel);

		for (int i = 0; i < children.Length; i++) {
			// A leading newline is skipped so that it does not leave the first row empty.
			if (i == 0 && "newline".Equals(children[i].name())) {
				continue;
			}
			
			if ("newline".Equals(children[i].name())) {
				currentTd = addCurrentRow(table, idMathDisplayLabel);
			} else if ("mathdisplay".Equals(children[i].name()) ||
					   "mathdisplaylabel".Equals(children[i].name())) {
				// A display line gets a row of its own unless the current cell is still empty.
				if (currentTd.children().Length > 0) {
					//no need to add a new tr if not required
					currentTd = addCurrentRow(table, idMathDisplayLabel);
				}
				
				XMLUtils.xmlSetAttribute(currentTd, "mathvariant", "italic");
				if ("mathdisplaylabel".Equals(children[i].name())) {
					addlabelToLine(currentTd);
				}
				
				XML mspaceDiv = new XML();
				mspaceDiv.setName("mspace");
				XMLUtils.xmlSetAttribute(mspaceDiv, "width", "20");
				currentTd.appendChild(mspaceDiv);
				
				children[i].setName("mrow");
				XMLUtils.xmlSetAttribute(children[i], "mathvariant", "italic");
				currentTd.appendChild(children[i]);
				// A new row follows each display line except the last child, so content after it
				// does not share its cell.
				if (i < children.Length - 1) {
					currentTd = addCurrentRow(table, idMathDisplayLabel);
				}
			} else {
				currentTd.appendChild(children[i]);
			}
		
		}
		
		// A trailing empty cell and its row are removed; for example [mtext, newline] leaves a
		// single row.
		if (currentTd.children().Length == 0) {
			XML currentTr = currentTd.parent();
			XMLUtils.xmlDeleteChild(currentTr, currentTd.childIndex());
			XMLUtils.xmlDeleteChild(table, currentTr.childIndex());
		}
	}

	/// <summary>
	/// Add ( number ) to the last line;
	/// </summary>
	/// <param name="currentTd">XML</param>
	private static void addlabelToLine(XML currentTd) {
		// tds[1] exists only when rows were built with the label column, which is always the case
		// when a label is present.
		XML tr = currentTd.parent();
		XML[] tds = tr.children();
		XML td2 = tds[1];
		XMLUtils.xmlSetAttribute(td2, "align", "right");
		
		XML spacemspace = new XML();
		spacemspace.setName("mspace");
		XMLUtils.xmlSetAttribute(spacemspace, "width", "100");
		td2.appendChild(spacemspace);
		
		XML lpM0 = new XML();
		lpM0.setName("mo");
		XMLUtils.xmlSetText(lpM0, "(");
		td2.appendChild(lpM0);
		
		XML labelmtext = new XML();
		//can be a String label, or number
		XMLUtils.xmlSetText(labelmtext, labelNumber + "");
		labelNumber ++;
		td2.appendChild(labelmtext);

		XML rpM0 = new XML();
		rpM0.setName("mo");
		XMLUtils.xmlSetText(rpM0, ")");
		td2.appendChild(rpM0);
	}

	/// <summary>
	/// Create a new row and add it into table
	/// </summary>
	/// <param name="table">XML</param>
	/// <returns>return XML td element</returns>
    private static XML addCurrentRow(XML table, bool idMathDisplayLabel){
		XML currentTr = new XML();
		currentTr.setName("mtr");
		table.appendChild(currentTr);
		
		XML currentTd = new XML();
		currentTd.setName("mtd");
		currentTr.appendChild(currentTd);
		// With labels each row has two cells; the first is returned, so content always goes into
		// the left cell.
		if (idMathDisplayLabel) {
			XML currentTd2 = new XML();
			currentTd2.setName("mtd");
			currentTr.appendChild(currentTd2);
		}
		return(currentTd);
				
	}
	
	/// <summary>
	/// Clean <code>MathML</code>
	/// </summary>
	/// <param name="node">XML</param>
	/// <returns>return true / false</returns>
	public static bool cleanUpMathML(XML node){
		// Only a math node directly inside another math node is flattened; true means the parent
		// was rewritten.
		if("math".Equals(node.name())){
			XML parentMathML = node.parent();
			if(parentMathML != null && "math".Equals(parentMathML.name())){
				XML[] parentChildren = parentMathML.children();
				//delete all children in parent math
				for(int i=0;i<parentChildren.Length;i++){
					// This also removes node itself from the parent, which is why it is
					// re-appended or copied afterwards.
					XMLUtils.xmlDeleteChild(parentMathML, 0);
				}
				if(node.text() != null){
					parentMathML.appendChild(node);
					node.setName("mtext");
				}else{
					copyChildrenFormNode(node,parentMathML);
				}
				return(true);
			}
		}
		return(false);

	}
		
}
}
