// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the storage operations that the three tables share.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Data;

namespace LogManager.Storage
{
	/// <summary>
	/// Fetches, counts, deletes and saves the rows of one table. A save goes by the row state that
	/// the save settings resolve: an added row is inserted with the next key unless the settings keep
	/// its key, a modified one is updated, a deleted one removed with its dependent rows, and an
	/// unchanged row passes its changed children on. Children of an inserted row are inserted too.
	/// </summary>
	public abstract class StorageManagerBase<TData, TRow, TField, TRelation>
		where TData : class, IDataRowContextProvider
		where TRow : ServiceDataRowBase, TData, new()
	{
		#region Properties

		protected Database Database { get; }
		protected abstract List<TRow> Rows { get; }

		#endregion

		#region Methods

		public Task<int> DeleteAsync(DeleteCriteria<TField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			lock (this.Database.Mutex)
			{
				var rows = Database.Select(this.Rows, criteria.Filter, criteria.SortItems, criteria.RowStartIndex, criteria.RowCount, out long? total);
				foreach (var row in rows)
					this.Delete(row);
				return Task.FromResult(rows.Count);
			}
		}

		public Task<TData> NewResourceObjectAsync(CreateCriteria criteria)
		{
			var row = new TRow();
			row.SetDataRowContext(null, DataRowState.Added, null);
			return Task.FromResult<TData>(row);
		}

		public Task<IEnumerable<TData>> NewResourceObjectsAsync(CreateCriteria criteria)
		{
			return Task.FromResult<IEnumerable<TData>>(new List<TData>());
		}

		public Task<TData> GetResourceObjectAsync(FetchCriteria<TField, TRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			lock (this.Database.Mutex)
			{
				var rows = Database.Select(this.Rows, criteria.Filter, criteria.SortItems, criteria.RowStartIndex, 1, out long? total);
				return Task.FromResult<TData>(this.Load(rows, criteria.IncludedEntities).FirstOrDefault());
			}
		}

		public Task<FetchListResponse<TData>> GetResourceObjectsAsync(FetchListCriteria<TField, TRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			lock (this.Database.Mutex)
			{
				var rows = Database.Select(this.Rows, criteria.Filter, criteria.SortItems, criteria.RowStartIndex, criteria.RowCount, out long? total);
				return Task.FromResult(new FetchListResponse<TData>(this.Load(rows, criteria.IncludedEntities), total));
			}
		}

		public Task<long> GetResourceObjectCountAsync(FetchCountCriteria<TField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			lock (this.Database.Mutex)
			{
				return Task.FromResult((long)this.Rows.Count(o => Database.IsMatch(o, criteria.Filter)));
			}
		}

		public Task<TData> SaveAsync(SaveContext<TData> context)
		{
			if (context?.Item == null)
				return Task.FromResult<TData>(null);
			lock (this.Database.Mutex)
			{
				return Task.FromResult<TData>(this.Save(context.Item, DataRowContextManager.GetDataRowState(context.Item), context.Settings, null));
			}
		}

		public Task<FetchListResponse<TData>> SaveAsync(SaveContext<IEnumerable<TData>> context)
		{
			if (context?.Item == null)
				return Task.FromResult<FetchListResponse<TData>>(null);
			lock (this.Database.Mutex)
			{
				return Task.FromResult(new FetchListResponse<TData>(this.SaveAll(context.Item, false, context.Settings, null), null));
			}
		}

		/// <summary>
		/// No commands are defined for the log tables, so the criteria come back as they are.
		/// </summary>
		public Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			return Task.FromResult(criteria);
		}

		/// <summary>
		/// Saves the items, each by its own row state or as inserts, and then removes the rows whose
		/// keys the list holds as deleted. setParentKey gives inserted rows their parent's key.
		/// </summary>
		internal List<TRow> SaveAll(IEnumerable<TData> items, bool insert, SaveSettings settings, Action<TRow> setParentKey)
		{
			var result = new List<TRow>();
			foreach (var item in items)
			{
				var row = this.Save(item, insert ? DataRowState.Added : DataRowContextManager.GetDataRowState(item), settings, setParentKey);
				if (row != null)
					result.Add(row);
			}
			if (!insert && items is IListContextProvider listContextProvider)
			{
				foreach (var key in listContextProvider.DeletedItemKeys)
				{
					var row = this.Rows.FirstOrDefault(o => this.GetKey(o) == key);
					if (row != null)
						this.Delete(row);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the saved row as a copy that keeps the item's row context, with the key that
		/// GetKey gives a new item, so the caller can match it to the item it sent; null for a
		/// deleted or skipped row.
		/// </summary>
		private TRow Save(TData item, DataRowState rowState, SaveSettings settings, Action<TRow> setParentKey)
		{
			TRow row;
			rowState = SaveSettings.GetDataRowState(settings, rowState);
			switch (rowState)
			{
				case DataRowState.Added:
					row = Database.Copy<TRow>(item);
					setParentKey?.Invoke(row);
					if (!SaveSettings.GetKeepKey(settings))
						this.SetNextKey(row);
					this.Rows.Add(row);
					break;
				case DataRowState.Deleted:
					row = this.Find(item);
					if (row != null)
						this.Delete(row);
					return null;
				case DataRowState.Modified:
					row = this.Find(item);
					if (row == null)
						return null;
					this.Rows[this.Rows.IndexOf(row)] = row = Database.Copy<TRow>(item);
					break;
				default:
					if (!item.DataRowStateIsDirty)
						return null;
					row = this.Find(item);
					if (row == null)
						return null;
					break;
			}
			var result = Database.Copy<TRow>(row);
			this.GetKey(item);
			result.SetDataRowContext(item, null);
			this.SaveChildren(result, item, rowState == DataRowState.Added, settings);
			return result;
		}

		protected abstract string GetKey(TData item);
		protected abstract TRow Find(TData item);
		protected abstract void SetNextKey(TRow row);
		protected abstract void SaveChildren(TRow result, TData item, bool insert, SaveSettings settings);
		protected internal abstract void Delete(TRow row);

		private List<TData> Load(IEnumerable<TRow> rows, IEnumerable<TRelation> relations)
		{
			var result = new List<TData>();
			foreach (var row in rows)
			{
				var copy = Database.Copy<TRow>(row);
				foreach (var relation in relations ?? Enumerable.Empty<TRelation>())
					this.Database.LoadRelation(copy, relation.ToString());
				result.Add(copy);
			}
			return result;
		}

		#endregion

		#region Constructors

		protected StorageManagerBase(Database database)
		{
			this.Database = database;
		}

		#endregion
	}
}
