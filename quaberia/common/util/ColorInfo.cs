/*
 * Turns a hex color code, with or without a leading "#", into red, green and blue components and
 * one packed integer; a null code or one shorter than three characters leaves all four at 0.
 */
namespace quaberia.common.util
{
    using quaberia.common.dict;

	public class ColorInfo
	{
		private string code;
		private string name;

		private int rgb = 0;
		private int r = 0;
		private int g = 0;
		private int b = 0;

		public ColorInfo(string _code, string _name)
		{
			this.code = _code;
			this.name = _name;

			if (this.code != null)
			{
				if (this.code.IndexOf("#") == 0)
				{
					this.code = this.code.Substring(1,this.code.Length-1-0);
				}

				// With six or more characters, the first six give the three pairs and anything
				// after them is ignored.
				if (this.code.Length > 5)
				{
					this.r = Dictionary.getIntFromHexCode(this.code.Substring(0, 2));
					this.g = Dictionary.getIntFromHexCode(this.code.Substring(2, 2));
					this.b = Dictionary.getIntFromHexCode(this.code.Substring(4, 2));
				}
				else if (this.code.Length > 2)
				{
					// With three to five characters, only the first three are used, each doubled:
					// "#f80" passes "ff", "88" and "00".
					this.r = Dictionary.getIntFromHexCode(this.code.Substring(0, 1) + this.code.Substring(0, 1));
					this.g = Dictionary.getIntFromHexCode(this.code.Substring(1, 1) + this.code.Substring(1, 1));
					this.b = Dictionary.getIntFromHexCode(this.code.Substring(2, 1) + this.code.Substring(2, 1));
				}
			}

			// Packs as r*65536 + g*256 + b; for example r=255, g=136, b=0 gives 16746496.
			this.rgb = this.b + this.g * (256) + this.r * (65536);
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string _name)
		{
			this.name = _name;
		}

		public virtual int getR()
		{
			return r;
		}

		public virtual int getG()
		{
			return g;
		}

		public virtual int getB()
		{
			return b;
		}

		public virtual int getRgb()
		{
			return rgb;
		}

	}

}
