using System;
using System.Collections.Generic;
using java.util;


namespace quaberia.implspec
{
	
	
	
	/// <summary>
	/// A mutable XML node with a name, one text value, attributes and an ordered child list. Each
	/// child records its parent and its position.
	/// </summary>
	public class XML
	{
        /// <summary>
		/// Mirroring parent in XML
        /// </summary>
		private XML _parent = null;
		
        /// <summary>
		/// Setting position in parent
        /// </summary>
		private int _childIndex = 0;
		
        /// <summary>
		/// Value of the node
        /// </summary>
		private String value = null;
		
        /// <summary>
		/// Element name of the node
        /// </summary>
		private String _name = null;
		
        /// <summary>
		/// Children of the node
        /// </summary>
		private List _children = new ArrayList();
		
		
		/// <summary>
		/// setAttribute and deleteAttribute store keys lower-cased.
		/// </summary>
		private Dictionary< String,String > _attributes = new Dictionary< String,String >();
		
		public static bool ignoreWhitespace = false;
		
		public static bool prettyPrinting = false;
		
		/// <summary>
		/// Local name of the xml node falls in the element of XML class
		/// </summary>
		/// <returns>_name . which is string containing name of xml element</returns>
		public String localName() {
			return _name;
		}
		
        /// <summary>
		/// Children of the xml node is XML array in the element of XMLclass
        /// </summary>
		/// <returns> Children of node</returns>
		public XML[] children() {
			// A new array is returned on each call, so callers may change the children while
			// looping over it.
			return _children.toArray<XML>(new XML[_children.size()]);
		}
		
		
		/// <summary>
		/// This index stays correct only while changes go through this class's methods, which
		/// renumber the children.
		/// </summary>
		public int childIndex()
		{
			return _childIndex;
		}
		
        /// <summary>
		///  xmlDeleteChild:to deleted a specific child at given  childno.
        /// </summary>
		/// <param name="childIndex">  element which is to be deleted</param>
		public void deleteChild(int childIndex)
		{
			// Renumbering after removal moves every later sibling's childIndex down by one.
			this._children.remove(childIndex);
			reIndexChildren();
		}
		
        /// <summary>
		/// xmlGetAtt: to get value of an attribute called att from the element xml
        /// </summary>
		/// <param name="att">attribute name </param>
		/// <returns> string containing value of requested attribute</returns>
		public String attribute(String att) {
			// Lookup lower-cases att, as the setters store keys lower-cased. A missing key
			// returns an empty string; a stored empty value returns a single space.
			if (!_attributes.ContainsKey(att.ToLower())) return string.Empty;
			String returnVal = _attributes[att.ToLower()];
			if (returnVal != null) {
				if (returnVal.Equals("")) return " ";
				return(returnVal);
			} else
				return ("");
		}
		
        /// <summary>
		///   property for parent
        /// </summary>
		/// <returns> parent of the node in XML not String</returns>
		public XML parent() {
			return _parent;
		}
		
        /// <summary>
		///   xmlDeleteAttribute:to delete a given attribute from the element.
        /// </summary>
		/// <param name="name">attribute to be deteled </param>
		public void deleteAttribute(String name) {
			_attributes.Remove(name.ToLower());
		}
		
        /// <summary>
		///   xmlSetAtt:to set value of a specific attribute called name to the value
        /// </summary>
		/// <param name="name">attribute name </param>
		/// <param name="value">value of attribute</param>
		public void setAttribute(String name, String value) {
			_attributes[name.ToLower()] = value;
		}
		
        /// <summary>
		///   xmlSetAtt:to set value of a object value
        /// </summary>
		/// <param name="name">attribute name</param>
		/// <param name="v">value of attribute</param>
		public void setAttribute(String name, float v) {
			// The invariant culture writes 1.5 as 1.5 whatever the thread's culture.
			_attributes[name.ToLower()] = v.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		
        /// <summary>
		///   appendChild:to append the given child as the last child for this node.
        /// </summary>
		/// <param name="child">node to be appended</param>
		public void  appendChild(XML child) {
			// The index is taken from the count before adding. The child is not removed from any
			// earlier parent.
			child.setParent(this);
			child.setChildIndex(_children.size());
			_children.add(child);
		}

        /// <summary>
		///   setText:to set the text content of an this xml node.
        /// </summary>
		/// <param name="_text">text to be set</param>
		public void  setText(String _text) {
			value = _text;
		}
		
		/// <summary>
        /// Inserts child newChild just before child
		/// </summary>
		/// <param name="child"></param>
		/// <param name="newChild"></param>
		public void  insertChildBefore(XML child, XML newChild) {
			// Insertion happens only before the first match. If child is absent, nothing is added,
			// but the children are still renumbered.
			for (int i = 0; i < _children.size(); i++) {
				if (_children.get(i) == child) {
					_children.add(i, newChild);
					break;
				}
			}
			reIndexChildren();
		}
				
		/// <summary>
        /// Inserts child newChild just after child
		/// </summary>
		/// <param name="child"></param>
		/// <param name="newChild"></param>
		public void  insertChildAfter(XML child, XML newChild) {
			// Insertion happens after each position holding child. When child is absent, nothing
			// is added.
			for (int i = 0; i < _children.size(); i++) {
				if (_children.get(i) == child) {
					_children.add(i + 1, newChild);
				}
			}
			reIndexChildren();
		}
		
		/// <summary>
		/// This also resets each child's parent, so nodes added by insert or setChildren belong to
		/// this node.
		/// </summary>
		private void reIndexChildren() {
			for (int i = 0; i < _children.size(); i++) {
				XML childNode = (XML)_children.get(i);
				childNode.setChildIndex(i);
				childNode.setParent(this);
			}
		}
		
		/// <summary>
        /// i.e attributea, attributeb as string array
        /// </summary>
		/// <returns>attribute names</returns>
		public String[] attributes() {
			String[] tempStr = new String[ _attributes.Keys.Count] ;
			_attributes.Keys.CopyTo(tempStr, 0);
			return tempStr;
		}
		
        /// <summary>
		/// Name of the node
        /// </summary>
		/// <returns>name of _name.</returns>
		public String name() {
			return _name;
		}
		
        /// <summary>
		///  Set the parent node.
        /// </summary>
		/// <param name="parent">new XML element</param>
		public void  setParent(XML parent) {
			this._parent = parent;
		}
		
        /// <summary>
		///   Set position in the parent .
        /// </summary>
		/// <param name="childIndex"> new childno. </param>
		public void  setChildIndex(int childIndex) {
			this._childIndex = childIndex;
		}
		
        /// <summary>
		///   Set the name of node.
        /// </summary>
		/// <param name="name">new name to name to be set.</param>
		public void  setName(String name) {
			this._name = name;
		}
		
        /// <summary>
		///   Set the children.
        /// </summary>
		/// <param name="children">set children of the node</param>
		public void  setChildren(List children) {
			// The list is kept as given, so later changes to it change this node's children.
			this._children = children;
			reIndexChildren();
		}
		
        /// <summary>
		///   Value of the nodes
        /// </summary>
		/// <returns>string containing value</returns>
		public String text() {
			// This is null when no text has been set. Callers use null to tell element-only nodes
			// apart from text nodes.
			return value;
		}
		
		/// <summary>
		/// Value of the node as a string
		/// </summary>
		/// <returns>string containing value</returns>
		public String toString() {
			return value;
		}
		
	}
}
