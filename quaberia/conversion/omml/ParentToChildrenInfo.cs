/*
 * Mutable context object taken by the OMML conversion methods, carrying a namespace prefix and
 * URL, a parent style and whether the parent is an mrow.
 */
using System;
namespace quaberia.conversion.omml
{
	using MathMLStyle = quaberia.common.MathMLStyle;
	
	public class ParentToChildrenInfo
	{
		public virtual System.String getNamespace()
		{
			return _namespace;
		}
		public virtual void setNamespace(System.String n)
		{
			_namespace = n;
		}
		public virtual System.String getNamespaceUrl()
		{
			return namespaceUrl;
		}
		public virtual void setNamespaceUrl(System.String n)
		{
			namespaceUrl = n;
		}
		public virtual MathMLStyle getParentStyle()
		{
			return parentStyle;
		}
		public virtual void setParentStyle(MathMLStyle _parentStyle)
		{
			parentStyle = _parentStyle;
		}
		public virtual bool isParentMrow()
		{
			return parentMrow;
		}
		public virtual void setParentMrow(bool _parentMrow)
		{
			parentMrow = _parentMrow;
		}
		/// <summary>
		/// The defaults are the prefix 'm:', an empty URL, no parent style and a parent that is not
		/// an mrow. The setters replace these values without any checks.
		/// </summary>
		private System.String _namespace = "m:";
		private System.String namespaceUrl = "";
		private MathMLStyle parentStyle;
		private bool parentMrow = false;
	}
}
