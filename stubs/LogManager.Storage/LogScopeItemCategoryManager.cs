// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the LogScopeItemCategory table, keyed by category and item.
using System.Collections.Generic;
using System.Linq;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Model.StorageManagers;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;

namespace LogManager.Storage
{
	public sealed class LogScopeItemCategoryManager : StorageManagerBase<ILogScopeItemCategory, LogScopeItemCategory, LogScopeItemCategoryField, LogScopeItemCategoryRelation>, ILogScopeItemCategoryManager
	{
		protected override List<LogScopeItemCategory> Rows => this.Database.LogScopeItemCategories;

		protected override string GetKey(ILogScopeItemCategory item)
		{
			return Zendenia.LogManager.SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.GetKey(item);
		}

		protected override LogScopeItemCategory Find(ILogScopeItemCategory item)
		{
			return this.Rows.FirstOrDefault(o => o.Category == item.Category && o.LogScopeItemId == item.LogScopeItemId);
		}

		/// <summary>
		/// The key is the category and its item, both given by the caller.
		/// </summary>
		protected override void SetNextKey(LogScopeItemCategory row)
		{
		}

		protected override void SaveChildren(LogScopeItemCategory result, ILogScopeItemCategory item, bool insert, SaveSettings settings)
		{
		}

		protected internal override void Delete(LogScopeItemCategory row)
		{
			this.Rows.Remove(row);
		}

		public LogScopeItemCategoryManager(Database database) : base(database)
		{
		}
	}
}
