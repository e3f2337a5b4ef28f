using System.Collections.Generic;

namespace quaberia
{
	/// <summary>
	/// Java list calls on the panel and shape lists: remove takes an index, add appends.
	/// </summary>
	public static class ListEx
	{
		public static object get(this List<object> self, int index)
		{
			return self[index];
		}

		public static int size(this List<object> self)
		{
			return self.Count;
		}

		public static void add(this List<object> self, object obj)
		{
			self.Add(obj);
		}

		public static void clear(this List<object> self)
		{
			self.Clear();
		}

		public static void remove(this List<object> self, int index)
		{
			self.RemoveAt(index);
		}
	}
}
