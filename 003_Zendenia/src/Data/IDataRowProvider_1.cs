using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IDataRowProvider<out TEntity> : IDataRowProvider
	{
		/// <summary>
		/// The covariant out parameter lets a provider of a derived type be used as a provider of
		/// its base type. Hides the untyped DataItems of IDataRowProvider.
		/// </summary>
		new IEnumerable<TEntity> DataItems { get; }
	}
}
