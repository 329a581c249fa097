using Zendenia.Business;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a simple collection of service layer data row entities.
	/// </summary>
	public class SimpleServiceDataRowCollection<TEntity> : Collection<TEntity>, IDataRowProvider<TEntity>
	{
		#region IDataRowProvider Members

		/// <summary>
		/// Gets the items.
		/// </summary>
		IEnumerable IDataRowProvider.DataItems
		{
			// Both DataItems views return this collection itself, so changes made through either
			// are seen by both.
			get { return this; }
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		IEnumerable<TEntity> IDataRowProvider<TEntity>.DataItems
		{
			get { return this; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="SimpleServiceDataRowCollection{TEntity}"/> class.
		/// </summary>
		public SimpleServiceDataRowCollection()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="SimpleServiceDataRowCollection{TEntity}"/> class.
		/// </summary>
		public SimpleServiceDataRowCollection(IEnumerable<TEntity> items)
		{
			// A null source gives an empty collection rather than throwing.
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.Add(item);
			}
		}

		#endregion
	}
}
