// Stand-in for the Entity Framework storage managers of the scope entities (005): fetch, save and delete on the in-memory tables.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data.Model.StorageManagers;
using Zendenia.Data;

namespace AuthorizationManager.Storage
{
	/// <summary>
	/// The storage manager of one entity over its table.
	/// </summary>
	internal sealed class EntityManager<TInterface, TField, TRelation> : IEntityManager<TInterface, TField, TRelation>
		where TInterface : class, IDataRowContextProvider
	{
		private readonly Database _Database;
		private readonly Table _Table;

		public Task<int> DeleteAsync(DeleteCriteria<TField> criteria)
		{
			lock (_Database)
			{
				var rows = _Table.Rows.Where(o => _Database.IsMatch(_Table, o, criteria.Filter)).ToList();
				foreach (var row in rows)
					_Database.Delete(_Table, row);
				return Task.FromResult(rows.Count);
			}
		}
		public async Task<TInterface> GetResourceObjectAsync(FetchCriteria<TField, TRelation> criteria)
		{
			var response = await this.GetResourceObjectsAsync(criteria).ConfigureAwait(false);
			return response.Items.FirstOrDefault();
		}
		public Task<FetchListResponse<TInterface>> GetResourceObjectsAsync(FetchListCriteria<TField, TRelation> criteria)
		{
			lock (_Database)
			{
				long? totalRowCount;
				var includedEntities = criteria.IncludedEntities.Select(o => o.ToString()).ToList();
				var rows = _Database.Select(_Table, criteria, out totalRowCount);
				var items = rows.Select(o => (TInterface)_Database.Read(_Table, o, includedEntities)).ToList();
				return Task.FromResult(new FetchListResponse<TInterface>(items, totalRowCount));
			}
		}
		public Task<TInterface> SaveAsync(SaveContext<TInterface> context)
		{
			lock (_Database)
			{
				return Task.FromResult((TInterface)_Database.Save(_Table, context.Item, context.Settings, null, null, false));
			}
		}
		public Task<FetchListResponse<TInterface>> SaveAsync(SaveContext<IEnumerable<TInterface>> context)
		{
			lock (_Database)
			{
				var items = _Database.SaveItems(_Table, context.Item, context.Settings, null, null, false);
				return Task.FromResult(new FetchListResponse<TInterface>(items.Cast<TInterface>(), null));
			}
		}

		internal EntityManager(Database database, string resource)
		{
			_Database = database;
			_Table = database[resource];
		}
	}
}
