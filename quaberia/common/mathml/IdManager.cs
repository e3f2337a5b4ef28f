/*
 * Hands out increasing decimal ids per instance: "1", then "2", and so on.
 */
namespace quaberia.common.mathml
{

	public class IdManager
	{
		private int nextValue = 0;

		public virtual string nextId()
		{
			nextValue++;
			return "" + nextValue;
		}
	}

}
