/*
 * Holds one color as four byte channels, alpha, red, green and blue, each 0 to 255.
 */
namespace Zendenia.Office
{
	public class Color
	{
		#region Properties

		public byte Alpha
		{
			get;
			set;
		}

		public byte Red
		{
			get;
			set;
		}

		public byte Green
		{
			get;
			set;
		}

		public byte Blue
		{
			get;
			set;
		}

		#endregion
	}
}
