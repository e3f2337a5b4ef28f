using System;
using quaberia.implspec;

namespace quaberia.common.mathml.beans
{
    /// <summary>
    /// <p>
    /// This class is the root class for all beans.
    /// It contains following methods :
    /// <ul>
    /// <li> add a child.
    /// <li> get a child.
    /// <li> set attribute.
    /// <li> set font attributes, and several attributes which are quite specifics.
    /// But several methods in MathMLSAX class are process attributes and
    /// calls the corresponding specific method according to the element built.
    /// </ul>
    /// </p>
    ///
    /// @since QuabeRia 1.0.0
    /// </summary>
    public class BaseBean
    {
        /// <summary>
        /// Identification number.
        /// </summary>
        private string id = null;

        /// <summary>
        /// Reference to another node.
        /// </summary>
        private string xref = null;

        /// <summary>
        /// Reference to some other resource.
        /// </summary>
        private string href;

        /// <summary>
        /// Parent bean.
        /// </summary>
        private BaseBean parentBean = null;

        /// <summary>
        /// Children bean.
        /// </summary>
        private java.util.List children = null;

        /// <summary>Contained attributes.</summary> 
        private java.util.List setAttributes = null;

        /// <summary>Contained attributes value.</summary> 
        private java.util.List setAttributesValue = null;

        /// <summary>
        ///
        /// <p>
        /// Constructor
        /// </p>
        /// </summary>
        ///
        /// <param name="_parentBean"> Parent bean.</param>
        public BaseBean(BaseBean _parentBean)
        {
            parentBean = _parentBean;
        }

        /// <summary>
        ///
        /// <p>
        /// Query the identification number.
        /// </p>
        /// </summary>
        ///
        /// <returns>Identification number</returns>
        public virtual string getId()
        {
            return id;
        }

        /// <summary>
        ///
        /// <p>
        /// Set the identification number.
        /// </p>
        /// </summary>
        ///
        /// <param name="_id">Identification number</param>
        public virtual void setId(string _id)
        {
            id = _id;
        }

        /// <summary>
        ///
        /// <p>
        /// Add a child.
        /// </p>
        /// </summary>
        ///
        /// <param name="newBox"> Child to add.</param>
        public virtual void addChild(BaseBean newBox)
        {
            if (children == null)
            {
                children = new java.util.ArrayList();
            }
            newBox.setParentBean(this);
            children.add(newBox);
        }

        /// <summary>
        ///
        /// <p>
        /// Add a child specifying his place.
        /// </p>
        /// </summary>
        ///
        /// <param name="newBox">Child to add.</param>
        /// <param name="childIndex">Place of insertion.</param>
        public virtual void addIndexChild(BaseBean newBox, int childIndex)
        {
            if (children == null)
            {
                children = new java.util.ArrayList();
            }
            newBox.setParentBean(this);
            children.add(childIndex, newBox);
        }

        /// <summary>
        ///
        /// <p>
        /// Query children list.
        /// </p>
        /// </summary>
        ///
        /// <returns>List of children.</returns>
        public virtual java.util.List getChildren()
        {
            return children;
        }

        /// <summary>
        ///
        /// <p>
        /// Query the child bean at a certain index.
        /// </p>
        /// </summary>
        ///
        /// <param name="index">Child index.</param>
        ///
        /// <returns>Element bean at the index.</returns>
        public BaseBean getBean(int index)
        {
            if (children == null)
                return null;

            if ((index < 0) || (index > children.size() - 1))
                return null;

            return ((MathMLBean)children.get(index));
        }

        /// <summary>
        ///
        /// <p>
        /// Set the children list for this element.<br>
        /// If the given list is not null, update parentBean from element children to this.
        /// </p>
        /// </summary>
        ///
        /// <param name="_children">List of children.</param>
        public virtual void setChildren(java.util.List _children)
        {
            children = _children;

            if (_children != null)
            {
                for (int i = 0; i < _children.size(); ++i)
                {
                    ((BaseBean)_children.get(i)).setParentBean(this);
                }
            }
        }

        /// <summary>
        ///
        /// <p>
        /// Clear the children list.<br>
        /// This method does nothing if the children list is null.
        /// </p>
        /// </summary>
        public virtual void clearChildren()
        {
            if (children != null)
            {
                children.clear();
            }
        }

        /// <summary>
        ///
        /// <p>
        /// Query the parent bean for this element bean.
        /// </p>
        /// </summary>
        ///
        /// <returns>Parent bean for this element bean.</returns>
        public BaseBean getParentBean()
        {
            return parentBean;
        }

        /// <summary>
        ///
        /// <p>
        /// Set the parent bean for this element bean.
        /// </p>
        /// </summary>
        ///
        /// <param name="_parentBean"> Parent bean for this element bean.</param>
        public virtual void setParentBean(BaseBean _parentBean)
        {
            parentBean = _parentBean;
        }

        /// <summary>
        ///
        /// <p>Test if any attributes specified.</p>
        /// </summary>
        ///
        /// <returns> <code>true</code> if there is some attributes, <code>false</code> otherwise.</returns>
        public virtual bool hasAttributes()
        {
            if (setAttributes == null || setAttributes.size() == 0)
                return false;

            return true;
        }

        /// <summary>
        ///
        /// <p>
        /// Clear all the attributes.
        /// </p>
        /// </summary>
        public virtual void clearAttributes()
        {
            setAttributes = null;
            setAttributesValue = null;
        }

        /// <summary>
        ///
        /// <p>
        /// Clear the attribute named name.<br>
        /// If the attribute is not present nothing append.
        /// </p>
        /// </summary>
        ///
        /// <param name="name">the attribute name to clear.</param>
        public virtual void clearAttribute(string name)
        {
            if (name == null)
                return;
            if (setAttributes == null)
                return;

            for (int i = 0; i < setAttributes.size(); ++i)
            {
                String s = (String)setAttributes.get(i);
                if (name.Equals(s))
                {
                    setAttributes.remove(i);
                    setAttributesValue.remove(i);
                    return;
                }
            }
        }

        /// <summary>
        ///
        /// <p>
        /// Set an attribute for a bean.
        /// </p>
        /// </summary>
        ///
        /// <param name="name">Attribute name.</param>
        /// <param name="value">Attribute value.</param>
        public virtual void setAttribute(string name, string value)
        {
            if (name == null)
                return;
            if (setAttributes == null)
            {
                setAttributes = new java.util.ArrayList();
                setAttributesValue = new java.util.ArrayList();
            }
            for (int i = 0; i < setAttributes.size(); ++i)
            {
                if (name.Equals(setAttributes.get(i)))
                {
                    setAttributesValue.remove(i);
                    setAttributesValue.add(i, value);
                    return;
                }
            }
            setAttributes.add(name);
            setAttributesValue.add(value);
        }

        /// <summary>
        ///
        /// <p>
        /// Query the attribute named name.<br>
        /// If the attribute is not present, method returns null.
        /// </p>
        /// </summary>
        ///
        /// <param name="name">the attribute name to search.</param>
        ///
        /// <returns>the corresponding attribute value if present, <code>null</code> in other cases.</returns>
        public virtual string getAttribute(string name)
        {
            if (name == null)
                return null;
            if (setAttributes == null)
                return null;

            for (int i = 0; i < setAttributes.size(); ++i)
            {
                String s = (String)setAttributes.get(i);
                if (name.Equals(s))
                {
                    String v = (String)setAttributesValue.get(i);
                    return v;
                }
            }

            return null;
        }

        public virtual int getIntAttribute(string name, int def)
        {
            String intAttribute = getAttribute(name);
            return QuabeRiaTransform.getIntegerValue(intAttribute, def);
        }

        /// <summary>
        ///
        /// <p>
        /// Query the reference to another node of this bean.
        /// </p>
        /// </summary>
        ///
        /// <returns>the reference to another node</returns>
        public virtual string getXref()
        {
            return xref;
        }

        /// <summary>
        ///
        /// <p>
        /// Set the reference to another node of this bean.
        /// </p>
        /// </summary>
        ///
        /// <param name="_xref">the reference to another node</param>
        public virtual void setXref(string _xref)
        {
            xref = _xref;
        }

        /// <summary>
        ///
        /// <p>
        /// Query the reference to some other resource of this bean.
        /// </p>
        /// </summary>
        ///
        /// <returns>the reference to some other resource</returns>
        public virtual string getHref()
        {
            return href;
        }

        /// <summary>
        ///
        /// <p>
        /// Sets the reference to some other resource of this bean.
        /// </p>
        /// </summary>
        ///
        /// <param name="_href">the reference to some other resource</param>
        public virtual void setHref(string _href)
        {
            href = _href;
        }

        /// <summary>
        ///
        /// <p>
        /// Copy the attributes from this bean to the specified bean.
        /// </p>
        /// </summary>
        ///
        /// <param name="toBean">the destination bean</param>
        public virtual void copyAttributes(MathMLBean toBean)
        {
            toBean.setId("c" + getId());
            toBean.setXref(xref);
            toBean.setHref(href);
            toBean.setParentBean(parentBean);
            if (setAttributes != null)
            {
                for (int i = 0; i < setAttributes.size(); ++i)
                {
                    String attribute = (String)setAttributes.get(i);
                    String value = (String)setAttributesValue.get(i);
                    toBean.setAttribute(attribute, value);
                }
            }
        }
    }
}
