/*
 * Tags a log scope item with one category string, keyed by the item's id and linked back to the
 * item object. It follows the same shape as its sibling entities, but it has no child collection,
 * so initializeChildren has no effect.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.Security;

namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItemCategory : ServiceDataRowBase, ILogScopeItemCategory
	{
		#region Private Properties

		private string _Category;
		private long _LogScopeItemId;
		#endregion

		#region Public Properties

		public string Category { get { return _Category; } set { _Category = value; } }
		/// <summary>
		/// Foreign key matching LogScopeItem.LogScopeItemId. It is kept apart from the LogScopeItem
		/// navigation, and the setters here never keep the two in step.
		/// </summary>
		public long LogScopeItemId { get { return _LogScopeItemId; } set { _LogScopeItemId = value; } }
		#endregion

		#region Relation Properties

		private LogScopeItem _LogScopeItem;
		public virtual LogScopeItem LogScopeItem
		{
			get => _LogScopeItem;
			set => _LogScopeItem = value;
		}
		#endregion

		#region Constructors

		public LogScopeItemCategory()
			: this(false, null, null)
		{
		}

		public LogScopeItemCategory(bool initializeChildren, IDataRowContextProvider context, DataRowState? dataRowState)
		{
			if (!(context is null) || dataRowState.HasValue)
				SetDataRowContext(context, dataRowState);
			if (initializeChildren)
			{
			}
		}
		#endregion

		#region Manager Properties

		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.IsDirty(this); }
		}
		#endregion

		#region ILogScopeItemCategory

		string ILogScopeItemCategory.Category
		{
			get { return this.Category; }
			set { this.Category = value; }
		}
		long ILogScopeItemCategory.LogScopeItemId
		{
			get { return this.LogScopeItemId; }
			set { this.LogScopeItemId = value; }
		}
		ILogScopeItem ILogScopeItemCategory.LogScopeItem
		{
			get { return this.LogScopeItem; }
			// An ILogScopeItem from another implementation is stored as null.
			set { this.LogScopeItem = value as LogScopeItem; }
		}

		#endregion
	}
}
