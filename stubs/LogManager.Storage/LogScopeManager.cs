// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the LogScope table.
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
	public sealed class LogScopeManager : StorageManagerBase<ILogScope, LogScope, LogScopeField, LogScopeRelation>, ILogScopeManager
	{
		protected override List<LogScope> Rows => this.Database.LogScopes;

		protected override string GetKey(ILogScope item)
		{
			return Zendenia.LogManager.SystemContext.Current.EntityFacade.LogScopeManager.GetKey(item);
		}

		protected override LogScope Find(ILogScope item)
		{
			return this.Rows.FirstOrDefault(o => o.LogScopeId == item.LogScopeId);
		}

		protected override void SetNextKey(LogScope row)
		{
			row.LogScopeId = this.Rows.Select(o => o.LogScopeId ?? 0).DefaultIfEmpty().Max() + 1;
		}

		protected override void SaveChildren(LogScope result, ILogScope item, bool insert, SaveSettings settings)
		{
			if (item.LogScopeItems == null)
				return;
			result.LogScopeItems = new LogScopeItemCollection();
			result.LogScopeItems.AddRange(new LogScopeItemManager(this.Database).SaveAll(item.LogScopeItems, insert, settings, o => o.LogScopeId = result.LogScopeId.Value));
		}

		protected internal override void Delete(LogScope row)
		{
			var itemManager = new LogScopeItemManager(this.Database);
			foreach (var item in this.Database.LogScopeItems.Where(o => o.LogScopeId == row.LogScopeId).ToList())
				itemManager.Delete(item);
			this.Rows.Remove(row);
		}

		public LogScopeManager(Database database) : base(database)
		{
		}
	}
}
