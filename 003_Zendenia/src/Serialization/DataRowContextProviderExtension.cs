/*
 * Reads the DataRowStateIsNew flag of a provider, returning false instead of throwing when the
 * provider itself is null.
 */
using Zendenia.Data;

namespace Zendenia.Serialization
{
	public static class DataRowContextProviderExtension
	{
		#region Methods

		public static bool DataRowStateIsNew(this IDataRowContextProvider value)
		{
			if (value == null)
				return false;
			return value.DataRowStateIsNew; 
		}

		#endregion
	}
}
