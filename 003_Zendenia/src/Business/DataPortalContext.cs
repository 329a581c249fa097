using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.Security;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents one data portal operation: the resource and action it works on, the operation
	/// context (an item, criteria or a save context) and the result that the portal writes back.
	/// </summary>
	public class DataPortalContext<TResult, TContext> : IDataPortalContext, IDataPortalContextResult<TResult>
	{
		#region Private Fields

		private Zendenia.Business.TaskContext _TaskItem = new Zendenia.Business.TaskContext();
		private ParameterCollection _Parameters;
		private ObjectParameterCollection _ObjectParameters;
		private ResourceItemCollection _AffectedResources;
		private AcceptChangesSettings _AcceptChangesSettings;

		#endregion

		#region Public Properties

		public string Resource { get; set; }
		public string Action { get; set; }
		public TContext OperationContext { get; set; }
		public string StrategyContext { get; set; }
		/// <summary>
		/// The result value of a single item; the same value as ResultValueItem.
		/// </summary>
		public TResult ResultValue { get; set; }
		public TResult ResultValueItem { get { return this.ResultValue; } set { this.ResultValue = value; } }
		public IEnumerable<TResult> ResultValueList { get; set; }
		public IDataRowProvider<TResult> ResultValueListProvider { get; set; }
		public long? TotalRowCount { get; set; }
		public bool CopyOnSave { get; set; }
		public object TaskContext { get; set; }

		/// <summary>
		/// Result and Exception are kept by an inner task context: setting an exception sets the
		/// result to Failed.
		/// </summary>
		public DataPortalResult Result { get { return _TaskItem.Result; } set { _TaskItem.Result = value; } }
		public Exception Exception { get { return _TaskItem.Exception; } set { _TaskItem.Exception = value; } }
		public Collection<Task> Tasks { get { return _TaskItem.Tasks; } }

		public bool Retry { get; private set; }
		public long RetryCount { get; private set; }
		public long MaxRetryCount { get; set; }

		/// <summary>
		/// The criteria id of the operation context, when it is criteria.
		/// </summary>
		public string CriteriaId
		{
			get { return (this.OperationContext as ICriteria)?.CriteriaId; }
		}
		/// <summary>
		/// The parameters of the operation context when it has parameters, so what a caller puts
		/// on the criteria is read here; otherwise a collection of the context's own.
		/// </summary>
		public ParameterCollection Parameters
		{
			get
			{
				var provider = this.OperationContext as IParameterProvider;
				if (provider != null)
					return provider.Parameters;
				if (_Parameters == null)
					_Parameters = new ParameterCollection();
				return _Parameters;
			}
		}
		public ObjectParameterCollection ObjectParameters
		{
			get
			{
				if (_ObjectParameters == null)
					_ObjectParameters = new ObjectParameterCollection();
				return _ObjectParameters;
			}
		}
		public ResourceItemCollection AffectedResources
		{
			get
			{
				if (_AffectedResources == null)
					_AffectedResources = new ResourceItemCollection();
				return _AffectedResources;
			}
		}
		public AcceptChangesSettings AcceptChangesSettings
		{
			get
			{
				if (_AcceptChangesSettings == null)
					_AcceptChangesSettings = new AcceptChangesSettings();
				return _AcceptChangesSettings;
			}
		}

		public ISaveContext SaveContext { get { return this.OperationContext as ISaveContext; } }
		public ISortItemsProvider SortItemsProvider { get { return this.OperationContext as ISortItemsProvider; } }
		public IRelationItemsProvider RelationItemsProvider { get { return this.OperationContext as IRelationItemsProvider; } }

		/// <summary>
		/// The item the operation works on: the operation context itself, else the item of its
		/// save context, else the result value.
		/// </summary>
		public IDataRowContextProvider ResourceItem
		{
			get
			{
				var item = this.OperationContext as IDataRowContextProvider;
				if (item == null && this.SaveContext != null)
					item = this.SaveContext.Item as IDataRowContextProvider;
				if (item == null)
					item = this.ResultValue as IDataRowContextProvider;
				return item;
			}
		}
		/// <summary>
		/// The items the operation works on: those of a list being saved, else the one
		/// ResourceItem.
		/// </summary>
		public IEnumerable<IDataRowContextProvider> ResourceItems
		{
			get
			{
				var provider = (this.SaveContext != null ? this.SaveContext.Item : this.OperationContext) as IDataRowProvider;
				if (provider != null && provider.DataItems != null)
					return provider.DataItems.OfType<IDataRowContextProvider>().ToList();
				var item = this.ResourceItem;
				return item != null ? new IDataRowContextProvider[] { item } : new IDataRowContextProvider[0];
			}
		}
		/// <summary>
		/// Indicates that the result is another object than the item the operation got.
		/// </summary>
		public bool ResultValueIsNewObject
		{
			get
			{
				var item = this.SaveContext != null ? this.SaveContext.Item : this.OperationContext;
				return this.ResultValue != null && !object.ReferenceEquals(this.ResultValue, item);
			}
		}
		/// <summary>
		/// The resource id: the data row key of the resource item.
		/// </summary>
		public string ResourceItemId
		{
			get { return this.ResourceItem?.DataRowContextKey; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies the operation and its settings; the result, result values and exception only when
		/// copyResult is set. The copy has no tasks.
		/// </summary>
		public DataPortalContext<TResult, TContext> Copy(bool copyResult)
		{
			var value = new DataPortalContext<TResult, TContext>(this.Resource, this.Action, this.OperationContext);
			value.StrategyContext = this.StrategyContext;
			value.MaxRetryCount = this.MaxRetryCount;
			value.CopyOnSave = this.CopyOnSave;
			value._Parameters = _Parameters;
			value.ObjectParameters.Merge(_ObjectParameters);
			value._AcceptChangesSettings = _AcceptChangesSettings;
			if (copyResult)
			{
				value._TaskItem = _TaskItem.Copy();
				value.ResultValue = this.ResultValue;
				value.ResultValueList = this.ResultValueList;
				value.ResultValueListProvider = this.ResultValueListProvider;
				value.TotalRowCount = this.TotalRowCount;
			}
			return value;
		}
		public async Task DoTaskAsync()
		{
			await _TaskItem.DoTaskAsync().ConfigureAwait(false);
		}
		public async Task DoTaskAsync(bool throwException)
		{
			await _TaskItem.DoTaskAsync(throwException).ConfigureAwait(false);
		}
		/// <summary>
		/// Counts an attempt while fewer than MaxRetryCount were made; Retry tells whether the last
		/// call allowed one.
		/// </summary>
		public bool DoRetry()
		{
			this.Retry = this.RetryCount < this.MaxRetryCount;
			if (this.Retry)
				this.RetryCount++;
			return this.Retry;
		}
		/// <summary>
		/// Fills the affected resources with the items, or, without items, with the context's own
		/// resource, action and resource id.
		/// </summary>
		public void InitializeAffectedResources(IEnumerable<ResourceItem> items)
		{
			this.AffectedResources.Clear();
			if (items != null)
				this.AffectedResources.AddRange(items);
			else
				this.AffectedResources.Add(this.Resource, this.Action, null, this.ResourceItemId);
		}
		/// <summary>
		/// The provider list given, else a list over ResultValueList, else a result value that is
		/// a provider itself.
		/// </summary>
		public IDataRowProvider GetResultValueListProviderResolved()
		{
			if (this.ResultValueListProvider != null)
				return this.ResultValueListProvider;
			if (this.ResultValueList != null)
				return new DataRowProvider<TResult>(this.ResultValueList);
			return this.ResultValue as IDataRowProvider;
		}

		public DataRowState? GetDataRowState()
		{
			return this.GetDataRowState(this.ResourceItem);
		}
		public DataRowState? GetDataRowState(IDataRowContextProvider provider)
		{
			if (provider == null)
				return null;
			return DataRowContextManager.GetDataRowState(provider);
		}
		public DataRowState? GetDataRowStateResolved()
		{
			return this.GetDataRowStateResolved(this.ResourceItem);
		}
		/// <summary>
		/// The state the item is saved with: the save settings of the save context can force rows
		/// to be added or updated.
		/// </summary>
		public DataRowState? GetDataRowStateResolved(IDataRowContextProvider provider)
		{
			var state = this.GetDataRowState(provider);
			if (state == null)
				return null;
			return SaveSettings.GetDataRowState(this.SaveContext?.Settings, state.Value);
		}

		public bool? DataRowStateIsDeleted() { return this.DataRowStateIsDeleted(this.ResourceItem); }
		public bool? DataRowStateIsDeleted(IDataRowContextProvider provider) { return provider?.DataRowStateIsDeleted; }
		public bool? DataRowStateIsDirty() { return this.DataRowStateIsDirty(this.ResourceItem); }
		public bool? DataRowStateIsDirty(IDataRowContextProvider provider) { return provider?.DataRowStateIsDirty; }
		public bool? DataRowStateIsSelfDirty() { return this.DataRowStateIsSelfDirty(this.ResourceItem); }
		public bool? DataRowStateIsSelfDirty(IDataRowContextProvider provider) { return provider?.DataRowStateIsSelfDirty; }
		public bool? DataRowStateIsNew() { return this.DataRowStateIsNew(this.ResourceItem); }
		public bool? DataRowStateIsNew(IDataRowContextProvider provider) { return provider?.DataRowStateIsNew; }
		public bool? DataRowStateIsUnchanged() { return this.DataRowStateIsUnchanged(this.ResourceItem); }
		public bool? DataRowStateIsUnchanged(IDataRowContextProvider provider)
		{
			if (provider == null)
				return null;
			return DataRowContextManager.GetDataRowState(provider) == DataRowState.Unchanged;
		}

		#endregion

		#region IDataPortalContext

		object IDataPortalContext.ResultValueItem
		{
			get { return this.ResultValue; }
			set { this.ResultValue = value != null ? (TResult)value : default(TResult); }
		}
		IEnumerable IDataPortalContext.ResultValueList
		{
			get { return this.ResultValueList; }
			set { this.ResultValueList = value as IEnumerable<TResult> ?? value?.Cast<TResult>().ToList(); }
		}
		IDataRowProvider IDataPortalContext.ResultValueListProvider
		{
			get { return this.ResultValueListProvider; }
			set { this.ResultValueListProvider = value as IDataRowProvider<TResult> ?? (value != null ? new DataRowProvider<TResult>(value.DataItems.Cast<TResult>()) : null); }
		}
		IDataPortalContext IDataPortalContext.Copy(bool copyResult)
		{
			return this.Copy(copyResult);
		}

		#endregion

		#region Constructors

		public DataPortalContext(string resource, string action, TContext operationContext)
		{
			this.Resource = resource;
			this.Action = action;
			this.OperationContext = operationContext;
		}

		#endregion
	}
}
