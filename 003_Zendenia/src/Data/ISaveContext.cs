/*
 * Criteria for a save: the item, typed as object, and settable SaveSettings.
 */
using Zendenia.Business;

namespace Zendenia.Data
{
	public interface ISaveContext : ICriteria
	{
		#region Public Properties

		object Item { get; }
		SaveSettings Settings { get; set; }

		#endregion
	}
}
