using System.Collections.Generic;
using quaberia.common.mathml.beans;

namespace java.util
{
	/// <summary>
	/// Java-style list contract used by the converter. Indices are zero-based.
	/// </summary>
	public abstract class List
	{
		public abstract int size();

		public abstract object get(int index);

		public abstract void add(object obj);

		public abstract void add(int index, object obj);

		public abstract void remove(int index);

		public abstract void clear();

		public abstract T[] toArray<T>(T[] array);

		public int Count { get { return size(); } }

		public object this[int index] { get { return get(index); } }

		/// <summary>
		/// The conversions give views of the same list, not copies: changes made through either
		/// side are seen by the other.
		/// </summary>
		public static implicit operator List<MathMLBean>(List list)
		{
			return list == null ? null : ((ArrayList)list).asList<MathMLBean>();
		}

		public static implicit operator List<object>(List list)
		{
			return list == null ? null : ((ArrayList)list).asList<object>();
		}

		public static implicit operator List(List<object> list)
		{
			return list == null ? null : new ArrayList(list);
		}
	}
}
