using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IDataRowProvider<out TEntity>
	{
		/// <summary>
		/// The covariant out parameter lets a provider of a derived type be used as a provider of
		/// its base type.
		/// </summary>
		IEnumerable<TEntity> DataItems { get; }
	}
}
