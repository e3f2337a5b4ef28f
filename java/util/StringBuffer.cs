/*
 * Holds text in a string and grows it by concatenation on each append call.
 */
using System;

namespace java.util
{
    public class StringBuffer
	{
		private String value = "";

		public StringBuffer(String val)
		{
			value = val;
		}

		public void append(String val)
		{
			value += val;
		}

		public String toString()
		{
			return value;
		}
	}
}
