/*
 * Extension methods that give strings Java-style substring and index-of behaviour, using ordinal
 * comparison and clamped bounds.
 */
namespace System {
	public static class StringEx { 
		public static string JavaSubstring (this string self, int start, int end) {
			// An end past the string's length is clamped, so "hello".JavaSubstring(1, 10) returns
			// "ello"; otherwise end is exclusive.
			return end > self.Length ? self.Substring(start) : self.Substring(start, end - start);
		}
		
		public static string JavaSubstring (this string self, int start) {
			return self.Substring(start);			
		}
		
		public static int JavaIndexOf(this string self, string text, int index) {
			if(!( index >= 0)) {
				index = 0;
			}
			if(!(index <= self.Length)) {
				index = self.Length;
			}
		
			return self.IndexOf(text, index, System.StringComparison.Ordinal);
		}
		
		public static int JavaIndexOf(this string self, string text) {
			return self.IndexOf(text, System.StringComparison.Ordinal);
		}
	}
}
