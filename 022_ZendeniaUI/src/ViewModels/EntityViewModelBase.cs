/*
 * Generic base view model that holds one business entity, loads and saves it through a staged
 * pipeline, tracks whether it can be saved, and reports business-rule errors to data binding. Load
 * and save each build a data portal context and run four stages in order: before, default work,
 * after, completed. Each stage prefers its async hook and falls back to the sync hook plus the
 * context's pending task. Exceptions from every stage are collected and then logged and shown
 * together. Assigning ActiveEntity moves change subscriptions from the old entity to the new one,
 * and those handlers keep IsSavable current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Entities;
using Zendenia.UI.Views;
using MvvmCross.Core.ViewModels;
using Zendenia.UI.Navigation;
using Zendenia.Resources;

namespace Zendenia.UI.ViewModels
{
	public abstract class EntityViewModelBase<TEntity> : ViewModelBase, INotifyDataErrorInfo
		where TEntity : BusinessBase
	{
		#region Private

		/// <summary>
		/// Created from the default factory only on the first read of ViewModelSettings.
		/// </summary>
		private Lazy<EntityViewModelSettings> _ViewModelSettings = new Lazy<EntityViewModelSettings>(EntityViewModelSettings.CreateDefaultSettings);
		private TEntity _ActiveEntity;
		/// <summary>
		/// Guards the one-time creation of _DataRowBusinessRules.
		/// </summary>
		private readonly object _Mutex = new object();
		private BusinessRuleCollection _DataRowBusinessRules;
		private bool _IsSavable;
		/// <summary>
		/// While true, GetErrors returns null, so error notifications raised in that window make
		/// bindings drop their shown errors.
		/// </summary>
		private bool _ClearErrors;

		#endregion

		#region Properties

		protected abstract string ViewModelResource { get; }

		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		public TEntity ActiveEntity
		{
			get { return _ActiveEntity; }
			// Hooks move before the field changes, so the old entity stops driving this view
			// model. IsSavable is recomputed only for a non-null entity, so assigning null leaves
			// it at its previous value.
			protected set
			{
				OnActiveEntityChanging(_ActiveEntity, value);
				_ActiveEntity = value;
				OnActiveEntityChanged(BusinessObjectChangeMode.NewBusinessObject, null, null);
				this.RaisePropertyChanged("ActiveEntity");
				if (ActiveEntity != null)
					this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity);
			}
		}

		/// <summary>
		/// Gets the row business rules.
		/// </summary>
		/// <value>The row business rules.</value>
		public BusinessRuleCollection DataRowBusinessRules
		{
			// Double-checked locking: the outer check skips the lock on later reads, and the inner
			// check makes sure that only one collection is created and subscribed when two threads
			// race. The handler is attached before the field is published.
			get
			{
				if (_DataRowBusinessRules == null)
				{
					lock (_Mutex)
					{
						if (_DataRowBusinessRules == null)
						{
							var xValue = new BusinessRuleCollection();
							xValue.BusinessRulePropertyChanged += this.OnDataRowBusinessRulesPropertyChanged;
							_DataRowBusinessRules = xValue;
						}
					}
				}
				return _DataRowBusinessRules;
			}
		}

		/// <summary>
		/// Returns early when the value is equal, so OnIsSavableChanged and the notification fire
		/// only on a real change.
		/// </summary>
		public bool IsSavable { get { return _IsSavable; } set { if (_IsSavable == value) return; _IsSavable = value; this.OnIsSavableChanged(); this.RaisePropertyChanged("IsSavable"); } }

		protected EntityViewModelSettings ViewModelSettings { get { return _ViewModelSettings.Value; } }
		#endregion

		#region Public methods

		/// <summary>
		/// Every read returns a new command instance that awaits DoLoadAsync.
		/// </summary>
		public ICommand LoadCommand
		{
			get
			{
				return new MvxCommand(async delegate ()
					{
						await this.DoLoadAsync();
					});
			}
		}

		/// <summary>
		/// Stage failures do not stop later stages, and each stage's exception goes into one list.
		/// The context starts with operation "GetItems" and a null item. A before-hook can take
		/// over the load by setting Result to something other than None.
		/// </summary>
		public async Task DoLoadAsync()
		{
			List<Exception> xExceptions = new List<Exception>();

			using (BusyManager xBusyManager = new BusyManager(this, "Loading...", "EntityViewModelBase.DoLoadAsync"))
			{
				// TEntity is a reference type through its BusinessBase constraint, so this is
				// null.
				var xItem = default(TEntity);
				var xDataPortalContext = DataPortalManager.NewContext<TEntity>(this.ViewModelResource, "GetItems", null, xItem);

				try
				{
					// A non-null task from the async hook replaces both the sync hook and
					// DoTaskAsync for this stage.
					var xTask = this.OnBeforeLoadItemAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnBeforeLoadItem(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}

				try
				{
					// The default load runs only if no hook set a result. If LoadItemAsync is not
					// overridden, awaiting its null task throws; the exception is caught here and
					// the result becomes Failed.
					if (xDataPortalContext.Result == DataPortalResult.None)
					{
						var xCustomLoadContext = xDataPortalContext;
						var xTask = await this.LoadItemAsync();
						xItem = xTask;
						xCustomLoadContext.ResultValueItem = xItem;
						xCustomLoadContext = null;
						xDataPortalContext.Result = DataPortalResult.Ok;
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
					xDataPortalContext.Result = DataPortalResult.Failed;
				}

				try
				{
					var xTask = this.OnAfterLoadItemAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnAfterLoadItem(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
					// This runs after the after-stage, so after-hooks can still change Result or
					// ResultValueItem before the entity is applied.
					if (xDataPortalContext.Result == DataPortalResult.Ok)
						this.ActiveEntity = xDataPortalContext.ResultValueItem;
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}

				try
				{
					// The completed stage runs whatever happened earlier, with the final Result
					// visible on the context.
					var xTask = this.OnLoadItemCompletedAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnLoadItemCompleted(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}
			}

			// Logging and the dialog run after the busy scope is disposed, and all collected
			// exceptions from the stages are passed in one call.
			await this.LogAsync(xExceptions);
			await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ResourceKeyManager.Current.LoadErrorTitle, xExceptions);
		}

		protected virtual void OnBeforeLoadItem(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		/// <summary>
		/// Overrides return a task to replace the sync hook and the context task for this stage.
		/// </summary>
		protected virtual Task OnBeforeLoadItemAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		/// <summary>
		/// Overrides supply the loaded entity for the default load stage.
		/// </summary>
		protected virtual Task<TEntity> LoadItemAsync()
		{
			return null;
		}

		protected virtual void OnAfterLoadItem(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		protected virtual Task OnAfterLoadItemAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		protected virtual void OnLoadItemCompleted(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		protected virtual Task OnLoadItemCompletedAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		public ICommand SaveCommand
		{
			get
			{
				return new MvxCommand(async delegate ()
					{
						await this.DoSaveAsync();
					});
			}
		}

		/// <summary>
		/// Mirrors DoLoadAsync, but the context is built from the current ActiveEntity with
		/// SaveMode.Default.
		/// </summary>
		public async Task DoSaveAsync()
		{
			List<Exception> xExceptions = new List<Exception>();

			using (BusyManager xBusyManager = new BusyManager(this, "Saving...", "EntityViewModelBase.DoSaveAsync"))
			{
				var xDataPortalContext = DataPortalManager.NewSaveItemContext<TEntity>(this.ViewModelResource, null, this.ActiveEntity, SaveMode.Default);

				try
				{
					var xTask = this.OnBeforeSaveItemAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnBeforeSaveItem(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}

				try
				{
					if (xDataPortalContext.Result == DataPortalResult.None)
					{
						var xCustomLoadContext = xDataPortalContext;
						// The default save receives the context's OperationContext, and the entity
						// it returns becomes ResultValueItem.
						var xTask = await this.SaveItemAsync(xDataPortalContext.OperationContext);
						var xItem = xTask;
						xCustomLoadContext.ResultValueItem = xItem;
						xCustomLoadContext = null;
						xDataPortalContext.Result = DataPortalResult.Ok;
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
					xDataPortalContext.Result = DataPortalResult.Failed;
				}

				try
				{
					var xTask = this.OnAfterSaveItemAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnAfterSaveItem(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
					// Replacing ActiveEntity with the saved item re-hooks events and recomputes
					// IsSavable from the new item's dirty state.
					if (xDataPortalContext.Result == DataPortalResult.Ok)
						this.ActiveEntity = xDataPortalContext.ResultValueItem;
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}

				try
				{
					var xTask = this.OnSaveItemCompletedAsync(xDataPortalContext);
					if (xTask != null)
						await xTask;
					else
					{
						this.OnSaveItemCompleted(xDataPortalContext);
						await xDataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					xExceptions.Add(ex);
				}
			}

			await this.LogAsync(xExceptions);
			await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ResourceKeyManager.Current.SaveErrorTitle, xExceptions);
		}

		protected virtual void OnBeforeSaveItem(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		protected virtual Task OnBeforeSaveItemAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		protected virtual Task<TEntity> SaveItemAsync(TEntity item)
		{
			return null;
		}

		protected virtual void OnAfterSaveItem(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		protected virtual Task OnAfterSaveItemAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		protected virtual void OnSaveItemCompleted(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
		}
		protected virtual Task OnSaveItemCompletedAsync(DataPortalContext<TEntity, TEntity> dataPortalContext)
		{
			return null;
		}

		#endregion

		#region Event raising

		protected virtual void OnActiveEntityChanged(BusinessObjectChangeMode changeMode, ChildChangedEventArgs childArgs, PropertyChangedEventArgs propertyArgs)
		{
		}
		/// <summary>
		/// Re-notifies IsSavable so bindings read it again whenever the busy state changes; the
		/// value itself is not recomputed.
		/// </summary>
		protected override void OnIsBusyChanged()
		{
			this.RaisePropertyChanged("IsSavable");
		}
		protected virtual void OnIsSavableChanged()
		{
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// Closing always goes through the save prompt, unloading does so unless the navigation is
		/// a refresh, and other event types are ignored.
		/// </summary>
		protected override async Task OnViewEventAsync(ViewEventArgs args)
		{
			if (args == null) throw new ArgumentNullException("args");
			switch (args.EventType)
			{
				case ViewEventType.ApplicationClosing:
					await this.SaveOnExitAsync(ResourceKeyManager.Current.ApplicationClosingTitle);
					break;
				case ViewEventType.ViewUnloading:
					if (SystemContext.Current.NavigationManager.CurrentNavigationAction != NavigationAction.Refresh)
						await this.SaveOnExitAsync(ResourceKeyManager.Current.ViewUnloadingTitle);
					break;
				case ViewEventType.ViewUnloaded:
					this.UnloadViewModel();
					break;
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Each property is raised twice. In the first pass, GetErrors returns null, so bindings
		/// clear stale errors. The second pass makes them read the current rules.
		/// </summary>
		protected void OnDataRowBusinessRulesPropertyChanged(object sender, BusinessRulePropertyEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			_ClearErrors = true;
			foreach (var property in e.PropertyNames)
				this.OnErrorsChanged(property);
			_ClearErrors = false;
			foreach (var property in e.PropertyNames)
				this.OnErrorsChanged(property);
		}
		protected void OnErrorsChanged(string propertyName)
		{
			this.OnErrorsChanged(new DataErrorsChangedEventArgs(propertyName));
		}
		protected virtual void OnErrorsChanged(DataErrorsChangedEventArgs args)
		{
			if (this.ErrorsChanged != null)
				this.ErrorsChanged(this, args);
		}

		#endregion

		#region Functions

		/// <summary>
		/// A null or whitespace name means entity level, and then every rule from the collection is
		/// taken, not only those for one property.
		/// </summary>
		protected virtual BusinessRuleCollection GetDataRowBusinessRulesForProperty(string propertyName)
		{
			var xValue = new BusinessRuleCollection();
			if (!string.IsNullOrWhiteSpace(propertyName))
				xValue.AddRange(true, this.DataRowBusinessRules.FindBusinessRulesForProperties(true, propertyName));
			else
				xValue.AddRange(true, this.DataRowBusinessRules.FindBusinessRulesForProperties(true));
			return xValue;
		}
		/// <summary>
		/// By default an entity is savable exactly when it is dirty. Callers here only pass a
		/// non-null entity.
		/// </summary>
		protected virtual bool GetIsSavableResolved(TEntity item)
		{
			return item.DataRowStateIsDirty;
		}

		#endregion

		#region INotifyDataErrorInfo implementation

		/// <summary>
		/// Returns null both during the clearing pass and when no rules match. Otherwise it returns
		/// a one-element list that wraps the whole matching collection.
		/// </summary>
		IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			if (_ClearErrors)
				return null;
			var xValue = this.GetDataRowBusinessRulesForProperty(propertyName);
			if (xValue.Count == 0)
				return null;
			else
				return new List<BusinessRuleCollection>() { xValue };
		}

		bool INotifyDataErrorInfo.HasErrors
		{
			get
			{
				// True when the collection holds any rule, whatever property it belongs to.
				return (this.DataRowBusinessRules.Count > 0);
			}
		}

		#endregion

		#region Logging

		/// <summary>
		/// Read from the current system context on every access; the log calls below do nothing
		/// when it is null.
		/// </summary>
		private LogManager LogManager { get { return Zendenia.SystemContext.Current.LogManager; } }

		private async Task LogAsync(Exception exception)
		{
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(exception, "Application");
		}
		private async Task LogAsync(IEnumerable<Exception> exceptions)
		{
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(exceptions, "Application");
		}

		#endregion

		#region Privates

		/// <summary>
		/// Removing before adding means that assigning the same entity again still leaves exactly
		/// one subscription.
		/// </summary>
		private void OnActiveEntityChanging(object oldValue, object newValue)
		{
			this.RemoveEventHooks(oldValue);
			this.AddEventHooks(newValue);
		}

		/// <summary>
		/// Collection changes take priority. Otherwise PropertyChangedArgs is read without a null
		/// check. TotalRowCount counts as meta only for child changes.
		/// </summary>
		private void OnActiveEntityChildChanged(object sender, ChildChangedEventArgs e)
		{
			if (this.ActiveEntity != null)
			{
				this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity);
				if (e.CollectionChangedArgs != null)
				{
					this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildCollectionChanged, e, null);
					return;
				}
				switch (e.PropertyChangedArgs.PropertyName)
				{
					case "DataRowBusinessRules":
					case "DataRowStateIsDeleted":
					case "DataRowStateIsDirty":
					case "DataRowStateIsSelfDirty":
					case "DataRowStateIsNew":
					case "TotalRowCount":
						this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildMetaPropertyChanged, e, null);
						break;
					default:
						this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildPropertyChanged, e, null);
						break;
				}
			}
		}
		/// <summary>
		/// IsSavable is recomputed on every property change, before subclasses hear about it. State
		/// and rule properties are reported as meta changes.
		/// </summary>
		private void OnActiveEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.ActiveEntity != null)
			{
				this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity);
				switch (e.PropertyName)
				{
					case "DataRowBusinessRules":
					case "DataRowStateIsDeleted":
					case "DataRowStateIsDirty":
					case "DataRowStateIsSelfDirty":
					case "DataRowStateIsNew":
						this.OnActiveEntityChanged(BusinessObjectChangeMode.MetaPropertyChanged, null, e);
						break;
					default:
						this.OnActiveEntityChanged(BusinessObjectChangeMode.PropertyChanged, null, e);
						break;
				}
			}
		}

		/// <summary>
		/// Subscribes only to the change interfaces the item actually implements; null items are
		/// skipped.
		/// </summary>
		private void AddEventHooks(object item)
		{
			if (item == null)
				return;
			var xValue = item as INotifyPropertyChanged;
			if (xValue != null) xValue.PropertyChanged += this.OnActiveEntityPropertyChanged;
			var xValueChild = item as INotifyChildChanged;
			if (xValueChild != null) xValueChild.ChildChanged += this.OnActiveEntityChildChanged;
		}
		private void RemoveEventHooks(object item)
		{
			if (item == null)
				return;
			var xValue = item as INotifyPropertyChanged;
			if (xValue != null) xValue.PropertyChanged -= this.OnActiveEntityPropertyChanged;
			var xValueChild = item as INotifyChildChanged;
			if (xValueChild != null) xValueChild.ChildChanged -= this.OnActiveEntityChildChanged;
		}

		/// <summary>
		/// Returns true only when the settings allow it and there are unsaved changes. IsSavable is
		/// cleared whether the user answers yes or no, so a following event, such as unloading
		/// after closing, does not prompt again for the same changes.
		/// </summary>
		private async Task<bool> SaveOnExitAsync(string title)
		{
			if (this.ViewModelSettings.SaveOnExit)
			{
				if (this.IsSavable)
				{
					var xMessageResult = await SystemContext.Current.DialogManager.ShowYesNoMessageAsync(title, ResourceKeyManager.Current.SaveChangesMessage, MessageType.Question, true);
					if (xMessageResult.AnswerIsYes)
						await this.DoSaveAsync();
					this.IsSavable = false;
					return true;
				}
				else
					return false;
			}
			return false;
		}

		#endregion 
	}
}
