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
	}
}
