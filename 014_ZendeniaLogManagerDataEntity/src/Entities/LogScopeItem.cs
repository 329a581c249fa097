/*
 * Holds one log entry under a scope: its creation time, event type, title, message and user id,
 * plus its parent scope and its categories. It has the same shape as LogScope. The constructor can
 * attach a data-row context and an empty category list, and dirtiness is asked of the current
 * facade's LogScopeItemManager. The explicit ILogScopeItem members convert between the stored int
 * and EventType, ignore a null item id, and narrow the parent and the categories to this
 * assembly's entity types.
 */
using System;
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.Security;

namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItem : ServiceDataRowBase, ILogScopeItem
	{
		#region Private Properties

		private System.DateTime _CreatedTime;
		private int _EventTypeId;
		private long _LogScopeId;
		private long _LogScopeItemId;
		private string _Message;
		private string _Title;
		private string _UserId;
		#endregion

		#region Public Properties

		/// <summary>
		/// Every assignment, the interface setter included, passes through
		/// ValidationManager.GetDateTimeWithSpecifiedKind with DateTimeKind.Utc before it is
		/// stored.
		/// </summary>
		public System.DateTime CreatedTime { get { return _CreatedTime; } set { _CreatedTime = ValidationManager.GetDateTimeWithSpecifiedKind(value, System.DateTimeKind.Utc); } }
		public int EventTypeId { get { return _EventTypeId; } set { _EventTypeId = value; } }
		/// <summary>
		/// Foreign key to LogScope.LogScopeId. It is a separate field from the LogScope navigation,
		/// and setting one does not touch the other here.
		/// </summary>
		public long LogScopeId { get { return _LogScopeId; } set { _LogScopeId = value; } }
		public long LogScopeItemId { get { return _LogScopeItemId; } set { _LogScopeItemId = value; } }
		public string Message { get { return _Message; } set { _Message = value; } }
		public string Title { get { return _Title; } set { _Title = value; } }
		public string UserId { get { return _UserId; } set { _UserId = value; } }
		#endregion

		#region Relation Properties

		private LogScope _LogScope;
		public virtual LogScope LogScope
		{
			get => _LogScope;
			set => _LogScope = value;
		}
		private System.Collections.Generic.ICollection<LogScopeItemCategory> _LogScopeItemCategory;
		public virtual System.Collections.Generic.ICollection<LogScopeItemCategory> LogScopeItemCategory
		{
			get => _LogScopeItemCategory;
			set => _LogScopeItemCategory = value;
		}
		#endregion

		#region Constructors

		public LogScopeItem()
			: this(false, null, null)
		{
		}

		public LogScopeItem(bool initializeChildren, IDataRowContextProvider context, DataRowState? dataRowState)
		{
			if (!(context is null) || dataRowState.HasValue)
				SetDataRowContext(context, dataRowState);
			if (initializeChildren)
			{
				this.LogScopeItemCategory = new List<LogScopeItemCategory>();
			}
		}
		#endregion

		#region Manager Properties

		protected override bool IsDirty
		{
			// Reading this needs SystemContext.Current and its EntityFacade in place, since the
			// getter dereferences both.
			get { return SystemContext.Current.EntityFacade.LogScopeItemManager.IsDirty(this); }
		}
		#endregion

		#region ILogScopeItem

		System.DateTime ILogScopeItem.CreatedTime
		{
			get { return this.CreatedTime; }
			set { this.CreatedTime = value; }
		}
		EventType ILogScopeItem.EventTypeId
		{
			// The cast is unchecked: a stored 999 comes back as an EventType with value 999
			// whether or not that value is defined.
			get { return (EventType)this.EventTypeId; }
			set { this.EventTypeId = (int)value; }
		}
		long ILogScopeItem.LogScopeId
		{
			get { return this.LogScopeId; }
			set { this.LogScopeId = value; }
		}
		long? ILogScopeItem.LogScopeItemId
		{
			get { return this.LogScopeItemId; }
			// Null leaves the existing id unchanged.
			set { if (value.HasValue) this.LogScopeItemId = value.Value; }
		}
		string ILogScopeItem.Message
		{
			get { return this.Message; }
			set { this.Message = value; }
		}
		string ILogScopeItem.Title
		{
			get { return this.Title; }
			set { this.Title = value; }
		}
		string ILogScopeItem.UserId
		{
			get { return this.UserId; }
			set { this.UserId = value; }
		}
		int? ILogScopeItem.ServerConnectionId
		{
			get { return default; }
			set { }
		}
		ILogScope ILogScopeItem.LogScope
		{
			get { return this.LogScope; }
			// An ILogScope from another implementation becomes a null parent.
			set { this.LogScope = value as LogScope; }
		}
		System.Collections.Generic.IEnumerable<ILogScopeItemCategory> ILogScopeItem.LogScopeItemCategories
		{
			get { return this.LogScopeItemCategory; }
			set { this.LogScopeItemCategory = value as System.Collections.Generic.ICollection<LogScopeItemCategory>; }
		}

		#endregion
	}
}
