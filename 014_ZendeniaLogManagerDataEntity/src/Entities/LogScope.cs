/*
 * Holds one log scope row, an id and a name, together with the items it owns, and exposes it to
 * callers that know only ILogScope. Dirty tracking is not kept on the row; it is asked of the
 * current context's entity facade. Through the interface, a null id is ignored, ServerConnectionId
 * is always null, and item collections are narrowed by cast.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.Security;

namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScope : ServiceDataRowBase, ILogScope
	{
		#region Private Properties

		private long _LogScopeId;
		private string _Name;
		#endregion

		#region Public Properties

		public long LogScopeId { get { return _LogScopeId; } set { _LogScopeId = value; } }
		public string Name { get { return _Name; } set { _Name = value; } }
		#endregion

		#region Relation Properties

		private System.Collections.Generic.ICollection<LogScopeItem> _LogScopeItem;
		public virtual System.Collections.Generic.ICollection<LogScopeItem> LogScopeItem
		{
			get => _LogScopeItem;
			set => _LogScopeItem = value;
		}
		#endregion

		#region Constructors

		public LogScope()
			: this(false, null, null)
		{
		}

		public LogScope(bool initializeChildren, IDataRowContextProvider context, DataRowState? dataRowState)
		{
			// A context is attached only when one of the two arguments is given. The parameterless
			// path passes neither, so the row gets no context.
			if (!(context is null) || dataRowState.HasValue)
				SetDataRowContext(context, dataRowState);
			if (initializeChildren)
			{
				this.LogScopeItem = new List<LogScopeItem>();
			}
		}
		#endregion

		#region Manager Properties

		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.LogScopeManager.IsDirty(this); }
		}
		#endregion

		#region ILogScope

		long? ILogScope.LogScopeId
		{
			get { return this.LogScopeId; }
			// A null id is ignored, so the current id stays; on a new row that is 0.
			set { if (value.HasValue) this.LogScopeId = value.Value; }
		}
		string ILogScope.Name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
		int? ILogScope.ServerConnectionId
		{
			get { return default; }
			set { }
		}
		System.Collections.Generic.IEnumerable<ILogScopeItem> ILogScope.LogScopeItems
		{
			get { return this.LogScopeItem; }
			// Anything that is not an ICollection<LogScopeItem>, such as a List<ILogScopeItem>,
			// sets the collection to null.
			set { this.LogScopeItem = value as System.Collections.Generic.ICollection<LogScopeItem>; }
		}

		#endregion
	}
}
