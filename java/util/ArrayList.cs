using System.Collections.Generic;

namespace java.util
{
	public class ArrayList: List{
		
		/// <summary>
		/// The backing list holds objects, so get returns object and callers must cast.
		/// </summary>
		private System.Collections.IList mylist;
		
		public ArrayList()
		{
			mylist = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Wraps the given list: both share the same items.
		/// </summary>
		public ArrayList(System.Collections.IList store)
		{
			mylist = store;
		}

		/// <summary>
		/// Moves the items into a List of T on the first request and keeps that list as the store,
		/// so the typed list handed out stays shared with this one. A later request for another
		/// element type moves them again, and the list handed out before is no longer shared.
		/// </summary>
		internal List<T> asList<T>()
		{
			List<T> typed = mylist as List<T>;
			if (typed == null)
			{
				typed = new List<T>();
				foreach (object item in mylist) typed.Add((T)item);
				mylist = typed;
			}
			return typed;
		}

		public override int size(){
			return mylist.Count;
		}
		
		public override object get(int index){
			return mylist[index];
		}
		
		public override void add(object obj){
			mylist.Add(obj);
		}
		
		public override void add(int index, object obj){
			mylist.Insert(index,obj);
		}
		
		public override void remove(int index){
			mylist.RemoveAt(index);
		}
		
		public override void clear(){
			mylist.Clear();
		}
		
		/// <summary>
		/// The passed array only supplies the element type. A new array of exactly size() is always
		/// returned, and an element of the wrong type throws InvalidCastException.
		/// </summary>
		public override T[] toArray<T>(T[] array){
			T[] tmpArr = new T[size()];
			for(int i=0; i<size(); i++) tmpArr[i] = (T)get(i);
			return tmpArr;
			
		}
		
	}
}
