/*
 * Converts a boolean to 1 for true and 0 for false.
 */
namespace Zendenia.Serialization
{
	public static class BooleanExtension
	{
		#region Methods

		public static int ToInt32(this bool value)
		{
			if (value)
				return 1;
			return 0;
		}
		
		#endregion
	}
}
